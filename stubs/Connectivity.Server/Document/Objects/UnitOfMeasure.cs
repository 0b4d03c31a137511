// Stand-in for the server core's Connectivity.Document.Objects.UnitOfMeasure: a unit that item quantities
// are counted in. A unit converts to its base unit by Conversion (base units: BaseUofMID = own id).
namespace Connectivity.Document.Objects
{
    public partial class UnitOfMeasure
    {
        public UnitOfMeasure() { }

        public UnitOfMeasure(long uofMID, string unitName, string abbreviation, float conversion, long baseUofMID, bool systemUofM)
        {
            UofMID = uofMID;
            UnitName = unitName;
            Abbreviation = abbreviation;
            Conversion = conversion;
            BaseUofMID = baseUofMID;
            SystemUofM = systemUofM;
        }

        public long UofMID { get; set; }
        public string UnitName { get; set; }
        public string Abbreviation { get; set; }
        public float Conversion { get; set; }
        public long BaseUofMID { get; set; }
        public bool SystemUofM { get; set; }
    }
}
