/*
 * Holds a string and four doubles as plain read-write properties over private fields; assignments
 * are stored unchanged and raise no change event.
 */
using System;
namespace GalroNia
{
    public class CurveFitOverVoutDataGridClass
    {
        #region Constructor
        public CurveFitOverVoutDataGridClass()
        {

        }
        #endregion
        /// <summary>
        /// Starts as null on a new instance, unlike the double fields below, which start at 0.0;
        /// any string, including an empty one, is accepted.
        /// </summary>
        private String _crow_Col;
        public String crow_Col
        {
            get { return _crow_Col; }
            set
            {
                _crow_Col = value;
            }
        }
        private double _c2_Col;
        public double c2_Col
        {
            get { return _c2_Col; }
            set
            {
                _c2_Col = value;
            }
        }
        private double _c1_Col;
        public double c1_Col
        {
            get { return _c1_Col; }
            set
            {
                _c1_Col = value;
            }
        }
        private double _c0_Col;
        public double c0_Col
        {
            get { return _c0_Col; }
            set
            {
                _c0_Col = value;
            }
        }
        /// <summary>
        /// Not derived from c2_Col, c1_Col and c0_Col; it holds only what a caller assigns.
        /// </summary>
        private double _cfitness_Col;
        public double cfitness_Col
        {
            get { return _cfitness_Col; }
            set
            {
                _cfitness_Col = value;
            }
        }


    }
}
