namespace GasConverter
{
    //Patrón de diseño singleton, solo una instancia del objeto de la clase
    public class Singleton
    {
        private static Singleton instance;

        //Costantes de conversión
        private double _MWLNG = 16.043;
        private double _OnStream = 365;
        private double _LNGDensity = 26.3;
        private double _LNGHV	= 909;
        private double _DGE = 129500;

        /// <summary>
        /// Private, so GetInstance is the only way to get an instance.
        /// </summary>
        private Singleton()
        {

        }

        public static Singleton GetInstance()
        {
            //Se instancia de ser necesario
            if (instance == null)
            {
                // Only the first call creates it. Later calls return the same object, keeping any
                // values set earlier.
                instance = new Singleton();
            }
            //Se retorna la instancia de la clase
            return instance;
        }

        //Constancia de conversion MWLNG
        public double MWLNG
        {
            get { return _MWLNG; }
            // Every caller shares this one instance, so a set here changes the value for all
            // readers. No range check is made, so zero or negative values are stored as given.
            set { _MWLNG = value; }
        }

        //Constancia de conversion OnStream
        public double OnStream
        {
            get { return _OnStream; }
            set { _OnStream = value; }
        }

        //Constancia de conversion LNGDensity
        public double LNGDensity
        {
            get { return _LNGDensity; }
            set { _LNGDensity = value; }
        }

        //Constancia de conversion LNGHV
        public double LNGHV
        {
            get { return _LNGHV; }
            set { _LNGHV = value; }
        }

        //Constancia de conversion DGE
        public double DGE
        {
            get { return _DGE; }
            set { _DGE = value; }
        }
    }
}
