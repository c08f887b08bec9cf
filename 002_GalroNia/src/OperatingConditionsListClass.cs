/*
 * Holds five double values as read-write properties over private fields; a new instance reads 0.0
 * for each until assigned.
 */
namespace GalroNia
{
    public class OperatingConditionsListClass
    {
        #region Constructor
        public OperatingConditionsListClass()
        {
           
        }
        #endregion
        /// <summary>
        /// No ordering is enforced between VinMin_Col, VinNom_Col and VinMax_Col, so a minimum
        /// above the maximum is stored as given; callers that depend on the order must check it
        /// themselves.
        /// </summary>
        private double _VinMin_Col;
        public double VinMin_Col
        {
            get { return _VinMin_Col; }
            set
            {
                _VinMin_Col = value;
            }
        }
        private double _VinNom_Col;
        public double VinNom_Col
        {
            get { return _VinNom_Col; }
            set
            {
                _VinNom_Col = value;
            }
        }
        private double _VinMax_Col;
        public double VinMax_Col
        {
            get { return _VinMax_Col; }
            set
            {
                _VinMax_Col = value;
            }
        }
        private double _Vout_Col;
        public double Vout_Col
        {
            get { return _Vout_Col; }
            set
            {
                _Vout_Col = value;
            }
        }
        /// <summary>
        /// Zero and negative values are accepted unchanged.
        /// </summary>
        private double _Fsw_Col;
        public double Fsw_Col
        {
            get { return _Fsw_Col; }
            set
            {
                _Fsw_Col = value;
            }
        }


    }
}
