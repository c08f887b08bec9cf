/*
 * Holds one string and four double values, each in a private field behind a public property that
 * reads and writes the field directly with no checks or change events.
 */
using System;
namespace GalroNia
{
    public class CurveFitOverVinDataGridClass
    {
        #region Constructor
        public CurveFitOverVinDataGridClass()
        {

        }
        #endregion
        /// <summary>
        /// The string field starts as null and stays null until set, so readers must handle a null
        /// value; the doubles start at 0.0.
        /// </summary>
        private String _arow_Col;
        public String arow_Col
        {
            get { return _arow_Col; }
            set
            {
                _arow_Col = value;
            }
        }
        private double _b2_Col;
        public double b2_Col
        {
            get { return _b2_Col; }
            set
            {
                _b2_Col = value;
            }
        }
        private double _b1_Col;
        public double b1_Col
        {
            get { return _b1_Col; }
            set
            {
                _b1_Col = value;
            }
        }
        private double _b0_Col;
        public double b0_Col
        {
            get { return _b0_Col; }
            set
            {
                _b0_Col = value;
            }
        }
        private double _bfitness_Col;
        public double bfitness_Col
        {
            get { return _bfitness_Col; }
            set
            {
                _bfitness_Col = value;
            }
        }


    }
}
