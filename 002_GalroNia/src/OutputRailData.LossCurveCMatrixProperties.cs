/*
 * Exposes fitted loss-curve values as typed CLR properties on the OutputRailData control. Each
 * property is a thin wrapper that reads and writes its matching DependencyProperty through
 * GetValue and SetValue, so bindings, styles and code all share one stored value. Numeric values
 * are grouped by a b/a index, and there is one string per B/A pair from 0 to 2. Two static helpers
 * test and name reflected fields, so DependencyProperty fields can be picked out of the type's
 * field list.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.DataVisualization.Charting;
using System.Reflection;


namespace GalroNia
{
    public partial class OutputRailData : Control
    {
        /// <summary>
        /// The getter casts the boxed value to double, so the property must be registered with type
        /// double or a read throws InvalidCastException.
        /// </summary>
        public double LossCurveFit_CMatrix_c0_b1a0
        {
            get { return (double)GetValue(LossCurveFit_CMatrix_c0_b1a0Property); }
            set { SetValue(LossCurveFit_CMatrix_c0_b1a0Property, value); }
        }
        public double LossCurveFit_CMatrix_r2_b1a0
        {
            get { return (double)GetValue(LossCurveFit_CMatrix_r2_b1a0Property); }
            set { SetValue(LossCurveFit_CMatrix_r2_b1a0Property, value); }
        }
        public double LossCurveFit_CMatrix_c2_b0a0
        {
            get { return (double)GetValue(LossCurveFit_CMatrix_c2_b0a0Property); }
            set { SetValue(LossCurveFit_CMatrix_c2_b0a0Property, value); }
        }
        public double LossCurveFit_CMatrix_c1_b0a0
        {
            get { return (double)GetValue(LossCurveFit_CMatrix_c1_b0a0Property); }
            set { SetValue(LossCurveFit_CMatrix_c1_b0a0Property, value); }
        }
        public double LossCurveFit_CMatrix_c0_b0a0
        {
            get { return (double)GetValue(LossCurveFit_CMatrix_c0_b0a0Property); }
            set { SetValue(LossCurveFit_CMatrix_c0_b0a0Property, value); }
        }
        public double LossCurveFit_CMatrix_r2_b0a0
        {
            get { return (double)GetValue(LossCurveFit_CMatrix_r2_b0a0Property); }
            set { SetValue(LossCurveFit_CMatrix_r2_b0a0Property, value); }
        }
        /// <summary>
        /// The cast to string accepts null, so a row left at a null value reads back as null rather
        /// than throwing.
        /// </summary>
        public string LossCurveFit_CMatrix_RowB2A2
        {
            get { return (string)GetValue(LossCurveFit_CMatrix_RowB2A2Property); }
            set { SetValue(LossCurveFit_CMatrix_RowB2A2Property, value); }
        }
        public string LossCurveFit_CMatrix_RowB1A2
        {
            get { return (string)GetValue(LossCurveFit_CMatrix_RowB1A2Property); }
            set { SetValue(LossCurveFit_CMatrix_RowB1A2Property, value); }
        }
        public string LossCurveFit_CMatrix_RowB0A2
        {
            get { return (string)GetValue(LossCurveFit_CMatrix_RowB0A2Property); }
            set { SetValue(LossCurveFit_CMatrix_RowB0A2Property, value); }
        }
        public string LossCurveFit_CMatrix_RowB2A1
        {
            get { return (string)GetValue(LossCurveFit_CMatrix_RowB2A1Property); }
            set { SetValue(LossCurveFit_CMatrix_RowB2A1Property, value); }
        }
        public string LossCurveFit_CMatrix_RowB1A1
        {
            get { return (string)GetValue(LossCurveFit_CMatrix_RowB1A1Property); }
            set { SetValue(LossCurveFit_CMatrix_RowB1A1Property, value); }
        }
        public string LossCurveFit_CMatrix_RowB0A1
        {
            get { return (string)GetValue(LossCurveFit_CMatrix_RowB0A1Property); }
            set { SetValue(LossCurveFit_CMatrix_RowB0A1Property, value); }
        }
        public string LossCurveFit_CMatrix_RowB2A0
        {
            get { return (string)GetValue(LossCurveFit_CMatrix_RowB2A0Property); }
            set { SetValue(LossCurveFit_CMatrix_RowB2A0Property, value); }
        }
        public string LossCurveFit_CMatrix_RowB1A0
        {
            get { return (string)GetValue(LossCurveFit_CMatrix_RowB1A0Property); }
            set { SetValue(LossCurveFit_CMatrix_RowB1A0Property, value); }
        }
        public string LossCurveFit_CMatrix_RowB0A0
        {
            get { return (string)GetValue(LossCurveFit_CMatrix_RowB0A0Property); }
            set { SetValue(LossCurveFit_CMatrix_RowB0A0Property, value); }
        }
        /// <summary>
        /// Setting goes through SetValue, so any coerce or change callbacks registered for
        /// IlimMaxProperty run on assignment here too.
        /// </summary>
        public double IlimMax
        {
            get { return (double)GetValue(IlimMaxProperty); }
            set { SetValue(IlimMaxProperty, value); }
        }
        /// <summary>
        /// Compares the declared field type for exact equality with DependencyProperty rather than
        /// testing assignability; a null FieldInfo throws on the property access.
        /// </summary>
        private static bool IsDependencyPropertyField(FieldInfo field)
        {
            return field.FieldType == typeof(DependencyProperty);
        }
        /// <summary>
        /// Returns the declared name unchanged, Property suffix included, for example
        /// LossCurveFit_CMatrix_RowB0A0Property.
        /// </summary>
        private static string GetFieldName(FieldInfo field)
        {
            return field.Name;
        }
    }
}
