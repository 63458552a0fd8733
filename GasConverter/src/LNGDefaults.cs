/*
 * Holds the five LNG default values as strings that the UOM screen shows under Default Values and
 * passes to the LNG conversion. Keeping strings lets UOM hold and redisplay posted entries that
 * fail Common.IsValidNumber.
 */
namespace GasConverter
{
    public class LNGDefaults
    {
        string _MWLNG;
        string _OnStream;
        string _LNGDensity;
        string _LNGHV;
        string _DGE;

        /// <summary>
        /// A Reset in UOM stores a fresh instance in the session, which restores these constructor
        /// values.
        /// </summary>
        public LNGDefaults()
        {
            _MWLNG = "16.043";
            _OnStream = "365";
            _LNGDensity = "26.3";
            _LNGHV = "909";
            _DGE = "129500";
        }

        public string MWLNG
        {
            get { return _MWLNG; }
            set { _MWLNG = value; }
        }

        public string OnStream
        {
            get { return _OnStream; }
            set { _OnStream = value; }
        }

        public string LNGDensity
        {
            get { return _LNGDensity; }
            set { _LNGDensity = value; }
        }

        public string LNGHV
        {
            get { return _LNGHV; }
            set { _LNGHV = value; }
        }

        public string DGE
        {
            get { return _DGE; }
            set { _DGE = value; }
        }
    }
}
