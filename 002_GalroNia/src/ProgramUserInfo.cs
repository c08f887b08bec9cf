/*
 * Exposes values read from the application's settings as WPF dependency properties on a Control
 * whose DataContext is itself, so bindings can name the properties directly. A new instance holds
 * only the registered defaults: DateTime's default for the three dates, null for the two strings
 * and 0.0 for the two doubles. UpdateProgramUserInfo must be called to copy the settings in, and
 * called again to pick up later changes to them.
 */
using System;
using System.Timers;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
namespace GalroNia
{
    public class ProgramUserInfo : Control
    {
        #region Constructor
        public ProgramUserInfo() { this.DataContext = this; }
        public ProgramUserInfo(string PartName)
        {
            this.DataContext = this;
           
        }

        /// <summary>
        /// Reads each setting once and assigns it through the property wrappers, so every
        /// assignment goes through SetValue and bound targets are updated; as with any
        /// DependencyObject, it must run on the thread that created the control.
        /// </summary>
        public void UpdateProgramUserInfo()
        {
                LastRecordedSyncDate = GalroNia.Properties.Settings.Default.LastRecordedSyncDate;
                ReleaseType = GalroNia.Properties.Settings.Default.ReleaseType;
                InstallationDate = GalroNia.Properties.Settings.Default.InstallationDate;
                GalroNiaVer = GalroNia.Properties.Settings.Default.GalroNiaVer;
                GalroNiaSubDesc = GalroNia.Properties.Settings.Default.GalroNiaSubDesc;
                GalroNiaUpdateVer = GalroNia.Properties.Settings.Default.GalroNiaUpdateVer;
                GalroNiaUpdateVerDate = GalroNia.Properties.Settings.Default.GalroNiaUpdateVerDate;
        }
        #endregion

        #region DepedencyProperties
        /// <summary>
        /// Registered with an empty PropertyMetadata, so WPF supplies default(DateTime), which is
        /// DateTime.MinValue, until a value is set.
        /// </summary>
        public static readonly DependencyProperty LastRecordedSyncDateProperty =
                                                  DependencyProperty.Register("LastRecordedSyncDate", typeof(DateTime), typeof(ProgramUserInfo),
                                                                              new PropertyMetadata());

        /// <summary>
        /// Bindings and XAML set the value through SetValue directly, not through this wrapper, so
        /// any logic added to the getter or setter would be skipped; the same holds for every
        /// wrapper below.
        /// </summary>
        public DateTime LastRecordedSyncDate
        {
            get { return (DateTime)GetValue(LastRecordedSyncDateProperty); }
            set { SetValue(LastRecordedSyncDateProperty, value); }
        }

        /////////////////
        public static readonly DependencyProperty ReleaseTypeProperty =
                                                 DependencyProperty.Register("ReleaseType", typeof(string), typeof(ProgramUserInfo),
                                                                             new PropertyMetadata(null));

        /// <summary>
        /// Default is null, so readers see null until UpdateProgramUserInfo runs.
        /// </summary>
        public string ReleaseType
        {
            get { return (string)GetValue(ReleaseTypeProperty); }
            set { SetValue(ReleaseTypeProperty, value); }
        }

        /////////////////
        public static readonly DependencyProperty InstallationDateProperty =
                                                 DependencyProperty.Register("InstallationDate", typeof(DateTime), typeof(ProgramUserInfo),
                                                                             new PropertyMetadata());

        public DateTime InstallationDate
        {
            get { return (DateTime)GetValue(InstallationDateProperty); }
            set { SetValue(InstallationDateProperty, value); }
        }

        /////////////////
        public static readonly DependencyProperty GalroNiaVerProperty =
                                                 DependencyProperty.Register("GalroNiaVer", typeof(double), typeof(ProgramUserInfo),
                                                                             new PropertyMetadata(Convert.ToDouble("0")));

        public double GalroNiaVer
        {
            get { return (double)GetValue(GalroNiaVerProperty); }
            set { SetValue(GalroNiaVerProperty, value); }
        }

        /////////////////
        public static readonly DependencyProperty GalroNiaSubDescProperty =
                                                 DependencyProperty.Register("GalroNiaSubDesc", typeof(string), typeof(ProgramUserInfo),
                                                                             new PropertyMetadata(null));

        public string GalroNiaSubDesc
        {
            get { return (string)GetValue(GalroNiaSubDescProperty); }
            set { SetValue(GalroNiaSubDescProperty, value); }
        }

        /////////////////
        public static readonly DependencyProperty GalroNiaUpdateVerProperty =
                                      DependencyProperty.Register("GalroNiaUpdateVer", typeof(double), typeof(ProgramUserInfo),
                                                                    new PropertyMetadata(Convert.ToDouble("0")));

        /// <summary>
        /// Same 0.0 default as GalroNiaVer, so before an update both read 0.0 and compare equal.
        /// </summary>
        public double GalroNiaUpdateVer
        {
            get { return (double)GetValue(GalroNiaUpdateVerProperty); }
            set { SetValue(GalroNiaUpdateVerProperty, value); }
        }
        /////////////////
        public static readonly DependencyProperty GalroNiaUpdateVerDateProperty =
                                                 DependencyProperty.Register("GalroNiaUpdateVerDate", typeof(DateTime), typeof(ProgramUserInfo),
                                                                       new PropertyMetadata());

        /// <summary>
        /// Defaults to DateTime.MinValue like the other two dates.
        /// </summary>
        public DateTime GalroNiaUpdateVerDate
        {
            get { return (DateTime)GetValue(GalroNiaUpdateVerDateProperty); }
            set { SetValue(GalroNiaUpdateVerDateProperty, value); }
        }

        #endregion
    }
    }
