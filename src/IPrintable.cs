namespace iPosLib
{
    /// <summary>
    /// Record that the print pipeline can route: its id and the print server it goes to.
    /// </summary>
    public interface IPrintable
    {
        string getId();

        string getPrintServer();
    }
}
