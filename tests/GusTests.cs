/*
 * CustomerInfo.GetByNip is tested against whatever GUS_ADDRESS names, which the StubServer fixture
 * sets. ParseGusString is also checked on raw reply strings.
 */
using System.Threading.Tasks;
using Xunit;

namespace iPosLib.Tests
{
    /// <summary>
    /// Company look-up by NIP in the GUS registry stand-in, and the parsing of its answer.
    /// </summary>
    [Collection("stub")]
    public class GusTests
    {
        /// <summary>
        /// The fixture parameter is never used, but asking for it makes sure the server is running
        /// and GUS_ADDRESS is set before these tests run.
        /// </summary>
        public GusTests(StubServer stub)
        {
        }

        [Fact]
        public async Task GetByNipFindsTheCompanyWithItsAddress()
        {
            // Surrounding spaces and dashes are stripped, so taxid holds only the ten digits.
            var customer = await CustomerInfo.GetByNip(" 123-456-32-18 ");

            Assert.Equal("PRZYKŁADOWA RESTAURACJA SPÓŁKA Z OGRANICZONĄ ODPOWIEDZIALNOŚCIĄ", customer.name);
            Assert.Equal("1234563218", customer.taxid);
            Assert.Equal("ul. Testowa", customer.address.street);
            Assert.Equal("12", customer.address.number);
            Assert.Equal("3", customer.address.local);
            Assert.Equal("00-001", customer.address.zip);
            Assert.Equal("Warszawa", customer.address.city);
            Assert.Equal("1234563218", (await CustomerInfo.GetByNip("123 456 32 18")).taxid);
        }

        [Fact]
        public async Task GetByNipGivesNullForAnUnknownNip()
        {
            // An unknown NIP gives null, and so does a null NIP.
            Assert.Null(await CustomerInfo.GetByNip("111-111-11-11"));
            Assert.Null(await CustomerInfo.GetByNip(null));
        }

        [Fact]
        public void ParseGusStringGivesNullOnAMissingElementOrBadXml()
        {
            // A dane element that has only a name and a NIP, with no address parts, still gives
            // null.
            Assert.Null(CustomerInfo.ParseGusString("<root><dane><Nazwa>X</Nazwa><Nip>1</Nip></dane></root>"));
            Assert.Null(CustomerInfo.ParseGusString("<root></root>"));
            Assert.Null(CustomerInfo.ParseGusString(""));
        }
    }
}
