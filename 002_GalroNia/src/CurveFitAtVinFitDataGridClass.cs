/*
 * Holds five double values, each in a private field behind a public property whose getter returns
 * the field and whose setter stores the value unchanged.
 */
namespace GalroNia
{
    public class CurveFitAtVinFitDataGridClass
    {
        #region Constructor
        public CurveFitAtVinFitDataGridClass()
        {

        }
        #endregion
        private double _VinFit_Col;
        public double VinFit_Col
        {
            get { return _VinFit_Col; }
            set
            {
                // No range check and no change event: NaN, infinities or negative numbers are
                // stored as given, and a newly constructed instance reads 0.0 for every property.
                _VinFit_Col = value;
            }
        }
        private double _a2_Col;
        public double a2_Col
        {
            get { return _a2_Col; }
            set
            {
                _a2_Col = value;
            }
        }
        private double _a1_Col;
        public double a1_Col
        {
            get { return _a1_Col; }
            set
            {
                _a1_Col = value;
            }
        }
        private double _a0_Col;
        public double a0_Col
        {
            get { return _a0_Col; }
            set
            {
                _a0_Col = value;
            }
        }
        private double _fitness_Col;
        public double fitness_Col
        {
            get { return _fitness_Col; }
            set
            {
                _fitness_Col = value;
            }
        }


    }
}
