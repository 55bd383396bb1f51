/*
 * Base of the group address CSV rows: it holds a name, a text address, three numeric address parts
 * and an initial value text, and each subclass writes its own line through ToCsvLine. The
 * constructors set either the name with the numeric main group (and optionally the middle group)
 * or the name with a text address. The sub group and the initial value are set only through their
 * setters. PadNumber turns the numeric parts into fixed-width text keys.
 */
namespace EldalorLotseProjekt.App_Code.EtsExport.Model
{
    /// <summary>
    /// One line of the group address CSV file: a main group (Category), a middle group
    /// (DetailRow), an address (AddressEntry) or the header.
    /// </summary>
    internal abstract class CsvRow
    {
        /// <summary>
        /// All fields start as empty text or 0, so a part that no constructor or setter touches
        /// reads as "" or 0.
        /// </summary>
        private string _name = string.Empty;
        private string _address = string.Empty;
        private int _groupAddress;
        private int _middleGroupAddress;
        private int _subGroupAddress;
        private string _localizedInitialValue = string.Empty;

        protected CsvRow()
        {
        }

        /// <summary>
        /// Only the main group is set here; the middle and sub groups stay 0 and the address stays
        /// empty.
        /// </summary>
        protected CsvRow(string name, int groupAddress)
        {
            _name = name;
            _groupAddress = groupAddress;
        }

        protected CsvRow(string name, int groupAddress, int middleGroupAddress) : this(name, groupAddress)
        {
            _middleGroupAddress = middleGroupAddress;
        }

        /// <summary>
        /// A text address leaves all three numeric parts at 0.
        /// </summary>
        protected CsvRow(string name, string address)
        {
            _name = name;
            _address = address;
        }

        public virtual string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Pads to three digits so that the text keys sort like the numbers: 7 gives "007".
        /// </summary>
        internal static string PadNumber(int number)
        {
            // "D3" sets a minimum width and does not cut: 1234 gives "1234" and -7 gives "-007".
            // Text keys therefore sort like the numbers only for 0 to 999.
            return number.ToString("D3");
        }

        internal string GetAddress()
        {
            // The constructor may store a null address; callers then get an empty string.
            return _address ?? string.Empty;
        }

        internal int GetGroupAddress()
        {
            return _groupAddress;
        }

        internal void SetGroupAddress(int value)
        {
            _groupAddress = value;
        }

        internal int GetMiddleGroupAddress()
        {
            return _middleGroupAddress;
        }

        internal void SetMiddleGroupAddress(int value)
        {
            _middleGroupAddress = value;
        }

        internal int GetSubGroupAddress()
        {
            return _subGroupAddress;
        }

        internal void SetSubGroupAddress(int value)
        {
            _subGroupAddress = value;
        }

        internal string GetLocalizedInitialValue()
        {
            return _localizedInitialValue;
        }

        internal void SetLocalizedInitialValue(string value)
        {
            _localizedInitialValue = value;
        }

        internal abstract string ToCsvLine();
    }
}
