/*
 * Registers, on the partial LoopCompCtrl control, the dependency property keys that carry chart
 * axis ranges and a few related values. Most come in groups of three (a minimum, a maximum and an
 * interval) for the gain and phase axes of each plotted curve. The LT2 group instead covers
 * voltage, current and time axes and adds a minor time interval. Two bool flags mark spec errors,
 * and LoopBW, Leq1, Leq2 and Req each hold a single number. Values are read and written through
 * GetValue/SetValue or bindings against these static keys.
 */
namespace GalroNia
{
    #region Using
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    using System.Windows.Controls.DataVisualization.Charting;
    using System.Windows.Resources;
    #endregion Using

    public partial class LoopCompCtrl : Control
    {
        #region GainAtHalfFswSpecHasError
        /// <summary>
        /// The two error flags default to false, so no error is signalled until code sets them.
        /// </summary>
        public static readonly DependencyProperty GainAtHalfFswSpecHasErrorProperty = DependencyProperty.Register("GainAtHalfFswSpecHasError", typeof(bool), typeof(LoopCompCtrl), new PropertyMetadata(false));
        #endregion GainAtHalfFswSpecHasError

        #region PMSpecHasError
        /// <summary>
        /// Second error flag, registered the same way with default false.
        /// </summary>
        public static readonly DependencyProperty PMSpecHasErrorProperty = DependencyProperty.Register("PMSpecHasError", typeof(bool), typeof(LoopCompCtrl), new PropertyMetadata(false));
        #endregion PMSpecHasError

        #region GMin_Compensator
        /// <summary>
        /// Registered with no metadata, so the default is the type default, 0.0. Before any range
        /// is set, the minimum and maximum of every axis are therefore equal.
        /// </summary>
        public static readonly DependencyProperty GMin_CompensatorProperty = DependencyProperty.Register("GMin_Compensator", typeof(double), typeof(LoopCompCtrl));
        #endregion GMin_Compensator

        #region GMax_Compensator
        /// <summary>
        /// Nothing here enforces min &lt; max. Whoever sets a range must write both ends so they
        /// stay ordered.
        /// </summary>
        public static readonly DependencyProperty GMax_CompensatorProperty = DependencyProperty.Register("GMax_Compensator", typeof(double), typeof(LoopCompCtrl));
        #endregion GMax_Compensator

        #region GInterval_Compensator
        /// <summary>
        /// Interval keys also start at 0.0, and no check keeps them positive. A range should be set
        /// together with its interval.
        /// </summary>
        public static readonly DependencyProperty GInterval_CompensatorProperty = DependencyProperty.Register("GInterval_Compensator", typeof(double), typeof(LoopCompCtrl));
        #endregion GInterval_Compensator

        #region PMin_Compensator
        /// <summary>
        /// The phase-axis keys for the same curve are separate from the gain keys, so each axis can
        /// be scaled on its own.
        /// </summary>
        public static readonly DependencyProperty PMin_CompensatorProperty = DependencyProperty.Register("PMin_Compensator", typeof(double), typeof(LoopCompCtrl));
        #endregion PMin_Compensator

        #region PMax_Compensator
        public static readonly DependencyProperty PMax_CompensatorProperty = DependencyProperty.Register("PMax_Compensator", typeof(double), typeof(LoopCompCtrl));
        #endregion PMax_Compensator

        #region PInterval_Compensator
        public static readonly DependencyProperty PInterval_CompensatorProperty = DependencyProperty.Register("PInterval_Compensator", typeof(double), typeof(LoopCompCtrl));
        #endregion PInterval_Compensator

        #region GMin_FB
        /// <summary>
        /// Same six-key layout as the compensator group, under the _FB suffix. The string passed to
        /// Register is the name that bindings and XAML resolve, so it must stay in step with any
        /// wrapper property name.
        /// </summary>
        public static readonly DependencyProperty GMin_FBProperty = DependencyProperty.Register("GMin_FB", typeof(double), typeof(LoopCompCtrl));
        #endregion GMin_FB

        #region GMax_FB
        public static readonly DependencyProperty GMax_FBProperty = DependencyProperty.Register("GMax_FB", typeof(double), typeof(LoopCompCtrl));
        #endregion GMax_FB

        #region GInterval_FB
        public static readonly DependencyProperty GInterval_FBProperty = DependencyProperty.Register("GInterval_FB", typeof(double), typeof(LoopCompCtrl));
        #endregion GInterval_FB

        #region PMin_FB
        public static readonly DependencyProperty PMin_FBProperty = DependencyProperty.Register("PMin_FB", typeof(double), typeof(LoopCompCtrl));
        #endregion PMin_FB

        #region PMax_FB
        public static readonly DependencyProperty PMax_FBProperty = DependencyProperty.Register("PMax_FB", typeof(double), typeof(LoopCompCtrl));
        #endregion PMax_FB

        #region PInterval_FB
        public static readonly DependencyProperty PInterval_FBProperty = DependencyProperty.Register("PInterval_FB", typeof(double), typeof(LoopCompCtrl));
        #endregion PInterval_FB

        #region GMin_ITH
        /// <summary>
        /// Six-key gain/phase range group under the _ITH suffix, following the same
        /// min/max/interval pattern.
        /// </summary>
        public static readonly DependencyProperty GMin_ITHProperty = DependencyProperty.Register("GMin_ITH", typeof(double), typeof(LoopCompCtrl));
        #endregion GMin_ITH

        #region GMax_ITH
        public static readonly DependencyProperty GMax_ITHProperty = DependencyProperty.Register("GMax_ITH", typeof(double), typeof(LoopCompCtrl));
        #endregion GMax_ITH

        #region GInterval_ITH
        public static readonly DependencyProperty GInterval_ITHProperty = DependencyProperty.Register("GInterval_ITH", typeof(double), typeof(LoopCompCtrl));
        #endregion GInterval_ITH

        #region PMin_ITH
        public static readonly DependencyProperty PMin_ITHProperty = DependencyProperty.Register("PMin_ITH", typeof(double), typeof(LoopCompCtrl));
        #endregion PMin_ITH

        #region PMax_ITH
        public static readonly DependencyProperty PMax_ITHProperty = DependencyProperty.Register("PMax_ITH", typeof(double), typeof(LoopCompCtrl));
        #endregion PMax_ITH

        #region PInterval_ITH
        public static readonly DependencyProperty PInterval_ITHProperty = DependencyProperty.Register("PInterval_ITH", typeof(double), typeof(LoopCompCtrl));
        #endregion PInterval_ITH

        #region GMin_LG
        /// <summary>
        /// Six-key gain/phase range group under the _LG suffix.
        /// </summary>
        public static readonly DependencyProperty GMin_LGProperty = DependencyProperty.Register("GMin_LG", typeof(double), typeof(LoopCompCtrl));
        #endregion GMin_LG

        #region GMax_LG
        public static readonly DependencyProperty GMax_LGProperty = DependencyProperty.Register("GMax_LG", typeof(double), typeof(LoopCompCtrl));
        #endregion GMax_LG

        #region GInterval_LG
        public static readonly DependencyProperty GInterval_LGProperty = DependencyProperty.Register("GInterval_LG", typeof(double), typeof(LoopCompCtrl));
        #endregion GInterval_LG

        #region PMin_LG
        public static readonly DependencyProperty PMin_LGProperty = DependencyProperty.Register("PMin_LG", typeof(double), typeof(LoopCompCtrl));
        #endregion PMin_LG

        #region PMax_LG
        public static readonly DependencyProperty PMax_LGProperty = DependencyProperty.Register("PMax_LG", typeof(double), typeof(LoopCompCtrl));
        #endregion PMax_LG

        #region PInterval_LG
        public static readonly DependencyProperty PInterval_LGProperty = DependencyProperty.Register("PInterval_LG", typeof(double), typeof(LoopCompCtrl));
        #endregion PInterval_LG

        #region LoopBW
        /// <summary>
        /// A single value rather than a range, defaulting to 0.0 like the other unset doubles.
        /// </summary>
        public static readonly DependencyProperty LoopBWProperty = DependencyProperty.Register("LoopBW", typeof(double), typeof(LoopCompCtrl));
        #endregion LoopBW

        #region GMin_LG2
        /// <summary>
        /// Mirrors the _LG keys under separate names, so two loop-gain charts can hold different
        /// ranges at the same time.
        /// </summary>
        public static readonly DependencyProperty GMin_LG2Property = DependencyProperty.Register("GMin_LG2", typeof(double), typeof(LoopCompCtrl));
        #endregion GMin_LG2

        #region GMax_LG2
        public static readonly DependencyProperty GMax_LG2Property = DependencyProperty.Register("GMax_LG2", typeof(double), typeof(LoopCompCtrl));
        #endregion GMax_LG2

        #region GInterval_LG2
        public static readonly DependencyProperty GInterval_LG2Property = DependencyProperty.Register("GInterval_LG2", typeof(double), typeof(LoopCompCtrl));
        #endregion GInterval_LG2

        #region PMin_LG2
        public static readonly DependencyProperty PMin_LG2Property = DependencyProperty.Register("PMin_LG2", typeof(double), typeof(LoopCompCtrl));
        #endregion PMin_LG2

        #region PMax_LG2
        public static readonly DependencyProperty PMax_LG2Property = DependencyProperty.Register("PMax_LG2", typeof(double), typeof(LoopCompCtrl));
        #endregion PMax_LG2

        #region PInterval_LG2
        public static readonly DependencyProperty PInterval_LG2Property = DependencyProperty.Register("PInterval_LG2", typeof(double), typeof(LoopCompCtrl));
        #endregion PInterval_LG2

        #region VMin_LT2
        public static readonly DependencyProperty VMin_LT2Property = DependencyProperty.Register("VMin_LT2", typeof(double), typeof(LoopCompCtrl));
        #endregion VMin_LT2

        #region VMax_LT2
        public static readonly DependencyProperty VMax_LT2Property = DependencyProperty.Register("VMax_LT2", typeof(double), typeof(LoopCompCtrl));
        #endregion VMax_LT2

        #region VInterval_LT2
        public static readonly DependencyProperty VInterval_LT2Property = DependencyProperty.Register("VInterval_LT2", typeof(double), typeof(LoopCompCtrl));
        #endregion VInterval_LT2

        #region IMin_LT2
        /// <summary>
        /// Current-axis range for LT2, following the same min/max/interval pattern and the same 0.0
        /// defaults.
        /// </summary>
        public static readonly DependencyProperty IMin_LT2Property = DependencyProperty.Register("IMin_LT2", typeof(double), typeof(LoopCompCtrl));
        #endregion IMin_LT2

        #region IMax_LT2
        public static readonly DependencyProperty IMax_LT2Property = DependencyProperty.Register("IMax_LT2", typeof(double), typeof(LoopCompCtrl));
        #endregion IMax_LT2

        #region IInterval_LT2
        public static readonly DependencyProperty IInterval_LT2Property = DependencyProperty.Register("IInterval_LT2", typeof(double), typeof(LoopCompCtrl));
        #endregion IInterval_LT2

        #region TMin_LT2
        /// <summary>
        /// Time-axis range for LT2. Its major interval pairs with TMinorInterval_LT2 below.
        /// </summary>
        public static readonly DependencyProperty TMin_LT2Property = DependencyProperty.Register("TMin_LT2", typeof(double), typeof(LoopCompCtrl));
        #endregion TMin_LT2

        #region TMax_LT2
        public static readonly DependencyProperty TMax_LT2Property = DependencyProperty.Register("TMax_LT2", typeof(double), typeof(LoopCompCtrl));
        #endregion TMax_LT2

        #region TInterval_LT2
        public static readonly DependencyProperty TInterval_LT2Property = DependencyProperty.Register("TInterval_LT2", typeof(double), typeof(LoopCompCtrl));
        #endregion TInterval_LT2

        #region TMinorInterval_LT2
        /// <summary>
        /// The only minor-interval key in the file. Like the others it defaults to 0.0, and nothing
        /// relates it to TInterval_LT2.
        /// </summary>
        public static readonly DependencyProperty TMinorInterval_LT2Property = DependencyProperty.Register("TMinorInterval_LT2", typeof(double), typeof(LoopCompCtrl));
        #endregion TMinorInterval_LT2

        #region GMin_ZOUT
        /// <summary>
        /// Six-key gain/phase range group under the _ZOUT suffix.
        /// </summary>
        public static readonly DependencyProperty GMin_ZOUTProperty = DependencyProperty.Register("GMin_ZOUT", typeof(double), typeof(LoopCompCtrl));
        #endregion GMin_ZOUT

        #region GMax_ZOUT
        public static readonly DependencyProperty GMax_ZOUTProperty = DependencyProperty.Register("GMax_ZOUT", typeof(double), typeof(LoopCompCtrl));
        #endregion GMax_ZOUT

        #region GInterval_ZOUT
        public static readonly DependencyProperty GInterval_ZOUTProperty = DependencyProperty.Register("GInterval_ZOUT", typeof(double), typeof(LoopCompCtrl));
        #endregion GInterval_ZOUT

        #region PMin_ZOUT
        public static readonly DependencyProperty PMin_ZOUTProperty = DependencyProperty.Register("PMin_ZOUT", typeof(double), typeof(LoopCompCtrl));
        #endregion PMin_ZOUT

        #region PMax_ZOUT
        public static readonly DependencyProperty PMax_ZOUTProperty = DependencyProperty.Register("PMax_ZOUT", typeof(double), typeof(LoopCompCtrl));
        #endregion PMax_ZOUT

        #region PInterval_ZOUT
        /// <summary>
        /// Each Register call runs once, during static initialization of LoopCompCtrl. A duplicate
        /// name for this owner would throw there and stop the class from being used at all.
        /// </summary>
        public static readonly DependencyProperty PInterval_ZOUTProperty = DependencyProperty.Register("PInterval_ZOUT", typeof(double), typeof(LoopCompCtrl));
        #endregion PInterval_ZOUT

        #region Leq1
        /// <summary>
        /// Leq1, Leq2 and Req are single doubles rather than ranges, each starting at 0.0.
        /// </summary>
        public static readonly DependencyProperty Leq1Property = DependencyProperty.Register("Leq1", typeof(double), typeof(LoopCompCtrl));
        #endregion Leq1

        #region Leq2
        public static readonly DependencyProperty Leq2Property = DependencyProperty.Register("Leq2", typeof(double), typeof(LoopCompCtrl));
        #endregion Leq2

        #region Req
        public static readonly DependencyProperty ReqProperty = DependencyProperty.Register("Req", typeof(double), typeof(LoopCompCtrl));
        #endregion Req
    }
}
