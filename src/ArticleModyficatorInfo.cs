using Newtonsoft.Json;

namespace iPosLib
{
    /// <summary>
    /// Modifier bound to an article twice: by portal id in article_id and by target database id in
    /// article_remote_id.
    /// </summary>
    [JsonObject(MemberSerialization.OptOut)]
    public class ArticleModyficatorInfo
    {

        // powiązany artykuł
        //  artykuł na portalu
        public string article_id { get; set; }

        public string name { get; set; }
        public decimal price { get; set; }

        // drukarka komorowa przypisywana do modyfikatora
        public int printer { get; set; }

        // czy modyfikator domyślny
        public bool isdefault { get; set; }

        // id z bazy docelowej
        public int article_remote_id { get; set; }

        public string ToJsonString()
        {
            return JsonConvert.SerializeObject(this);
        }

        static public ArticleModyficatorInfo Deserialize(string jsonString)
        {
            return JsonConvert.DeserializeObject<ArticleModyficatorInfo>(jsonString);
        }
    }
}
