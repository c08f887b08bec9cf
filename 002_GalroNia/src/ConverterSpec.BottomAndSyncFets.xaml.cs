/*
 * Exposes per-channel transistor parameters of the ConverterSpec control as ordinary CLR
 * properties, each a thin wrapper that reads with GetValue and writes with SetValue against a
 * dependency-property identifier with the same name plus the suffix Property. Because the values
 * live in the control's WPF property store and not in backing fields, bindings, styles and code
 * that calls SetValue directly all see and change the same data. The properties are grouped by
 * switch position and channel: a bottom set for channels three and four, and a Stage2 sync set for
 * channels one through four. No wrapper here validates, converts or raises events itself, so any
 * such behaviour must come from the metadata registered with the identifiers.
 */
using System.Windows;
using System.Windows.Controls;

namespace GalroNia
{
    public partial class ConverterSpec : Control
    {
        #region 3 Phase BOT FETs

        #region BOT FETs ChannelName =3 CH3   

        /// <summary>
        /// The getter and setter both use Vgs2BotCH3Property. If a wrapper were paired with another
        /// channel's identifier, it would read and write that channel's value with no error, so the
        /// property name, the identifier and the cast must always change together.
        /// </summary>
        public double Vgs2BotCH3
        {
            // GetValue returns object, so the (double) cast unboxes it. This works only when the
            // stored value is a boxed double; a null or a boxed value of another type throws here
            // instead of converting.
            get { return (double)GetValue(Vgs2BotCH3Property); }
            // SetValue boxes the double into the property store. WPF bindings and XAML set the
            // identifier directly without calling this setter, so any logic added here would be
            // skipped for them.
            set { SetValue(Vgs2BotCH3Property, value); }
        }

        /// <summary>
        /// Like every double entry in this file, this is a plain number with no unit attached in
        /// code. Its unit depends only on agreement between the code that writes this identifier
        /// and the code that reads it.
        /// </summary>
        public double QgBotCH3
        {
            get { return (double)GetValue(QgBotCH3Property); }
            set { SetValue(QgBotCH3Property, value); }
        }

        /// <summary>
        /// This is a separate identifier from the sync-side Rgate entries. Changing the bottom
        /// channel-three value leaves every other channel's copy as it was.
        /// </summary>
        public double RgateBotCH3
        {
            get { return (double)GetValue(RgateBotCH3Property); }
            set { SetValue(RgateBotCH3Property, value); }
        }

        /// <summary>
        /// The name uses the plural form VdiodeBotFets, unlike most neighbours that end in Bot plus
        /// the channel. Any code that builds property names from strings has to follow this exact
        /// spelling.
        /// </summary>
        public double VdiodeBotFetsCH3
        {
            get { return (double)GetValue(VdiodeBotFetsCH3Property); }
            set { SetValue(VdiodeBotFetsCH3Property, value); }
        }

        /// <summary>
        /// String entries are cast with (string), which returns null unchanged when the store holds
        /// null. Unlike the double casts, this read cannot throw for an unset reference value.
        /// </summary>
        public string BotMosfetVendorCH3
        {
            get { return (string)GetValue(BotMosfetVendorCH3Property); }
            set { SetValue(BotMosfetVendorCH3Property, value); }
        }

        /// <summary>
        /// This is the same getter/setter pattern as the other doubles. The wrapper applies no
        /// range check, so zero, negative or NaN values are stored exactly as given.
        /// </summary>
        public double VdssBotCH3
        {
            get { return (double)GetValue(VdssBotCH3Property); }
            set { SetValue(VdssBotCH3Property, value); }
        }

        /// <summary>
        /// Each entry here is independent. Writing this one does not recompute or update any
        /// related entry in the same group through these wrappers.
        /// </summary>
        public double QgdBotCH3
        {
            get { return (double)GetValue(QgdBotCH3Property); }
            set { SetValue(QgdBotCH3Property, value); }
        }

        public double CossBotCH3
        {
            get { return (double)GetValue(CossBotCH3Property); }
            set { SetValue(CossBotCH3Property, value); }
        }

        /// <summary>
        /// Rds2BotCH3 has its own identifier. Setting it does not change any other Rds-named entry,
        /// and the two values can disagree unless the writer keeps them aligned.
        /// </summary>
        public double Rds2BotCH3
        {
            get { return (double)GetValue(Rds2BotCH3Property); }
            set { SetValue(Rds2BotCH3Property, value); }
        }

        /// <summary>
        /// Qg2BotCH3 and QgBotCH3 are separate store entries read and written independently.
        /// Neither wrapper derives one from the other.
        /// </summary>
        public double Qg2BotCH3
        {
            get { return (double)GetValue(Qg2BotCH3Property); }
            set { SetValue(Qg2BotCH3Property, value); }
        }

        public double QgsBotCH3
        {
            get { return (double)GetValue(QgsBotCH3Property); }
            set { SetValue(QgsBotCH3Property, value); }
        }

        public double VmillerBotCH3
        {
            get { return (double)GetValue(VmillerBotCH3Property); }
            set { SetValue(VmillerBotCH3Property, value); }
        }

        public double VthBotCH3
        {
            get { return (double)GetValue(VthBotCH3Property); }
            set { SetValue(VthBotCH3Property, value); }
        }

        /// <summary>
        /// Length, width and height are three independent doubles. The wrappers do not relate them
        /// to each other or to the package string, so keeping them consistent is up to the code
        /// that fills them in.
        /// </summary>
        public double BotMosfetLengthCH3
        {
            get { return (double)GetValue(BotMosfetLengthCH3Property); }
            set { SetValue(BotMosfetLengthCH3Property, value); }
        }

        public double BotMosfetWidthCH3
        {
            get { return (double)GetValue(BotMosfetWidthCH3Property); }
            set { SetValue(BotMosfetWidthCH3Property, value); }
        }

        public double BotMosfetHeightCH3
        {
            get { return (double)GetValue(BotMosfetHeightCH3Property); }
            set { SetValue(BotMosfetHeightCH3Property, value); }
        }

        /// <summary>
        /// The package is free text cast with (string). Nothing here checks it against the three
        /// dimension entries above.
        /// </summary>
        public string BotMosfetPackageCH3
        {
            get { return (string)GetValue(BotMosfetPackageCH3Property); }
            set { SetValue(BotMosfetPackageCH3Property, value); }
        }

        /// <summary>
        /// The user note is stored verbatim. An empty string and null are both possible and remain
        /// different values in the store.
        /// </summary>
        public string BotMosfetUserNoteCH3
        {
            get { return (string)GetValue(BotMosfetUserNoteCH3Property); }
            set { SetValue(BotMosfetUserNoteCH3Property, value); }
        }

        /// <summary>
        /// This last wrapper in the channel-three bottom group follows the same GetValue/SetValue
        /// pairing as the others. Its formatting differs only in spacing before the closing braces.
        /// </summary>
        public double BotFetThermalImpedanceCH3
        {
            get { return (double)GetValue(BotFetThermalImpedanceCH3Property);}
            set { SetValue(BotFetThermalImpedanceCH3Property, value);}
        }
        #endregion
        #endregion

        #region 4 Phase Bottom FETs-->   Bottom_CH1 = Bottom_CH2 = Bottom_CH3 = Bottom_CH4

        #region BotFET FET Selection - ChannelName =4 CH4

        /// <summary>
        /// The channel-four bottom group starts with the part name, then the count and the Rds/Vgs
        /// entries, then the same parameter names as channel three with a CH4 suffix. Here CH4 sits
        /// in the middle of the name (BotFetCH4PartName), while most others end in CH4.
        /// </summary>
        public string BotFetCH4PartName
        {
            // Reading the part name before any value is set returns whatever default the
            // identifier's metadata supplies. That default may be null, because the (string) cast
            // allows it.
            get { return (string)GetValue(BotFetCH4PartNameProperty); }
            set { SetValue(BotFetCH4PartNameProperty, value); }
        }
        /// <summary>
        /// The device count is typed double, not int, so the wrapper accepts fractional or negative
        /// counts without complaint. Dividing a double by this value when it is 0 gives Infinity or
        /// NaN, not an exception, because floating-point division does not throw.
        /// </summary>
        public double NumOfCH4BotMosfets
        {
            get { return (double)GetValue(NumOfCH4BotMosfetsProperty); }
            set { SetValue(NumOfCH4BotMosfetsProperty, value); }
        }
        /// <summary>
        /// RdsBotCH4 and Rds1BotCH4 have separate identifiers. Setting one through its wrapper
        /// leaves the other unchanged.
        /// </summary>
        public double RdsBotCH4
        {
            get { return (double)GetValue(RdsBotCH4Property); }
            set { SetValue(RdsBotCH4Property, value); }
        }
        public double Rds1BotCH4
        {
            get { return (double)GetValue(Rds1BotCH4Property); }
            set { SetValue(Rds1BotCH4Property, value); }
        }
        /// <summary>
        /// Vgs1BotCH4 and Vgs2BotCH4 are likewise two separate stored values. Nothing here enforces
        /// any ordering between them.
        /// </summary>
        public double Vgs1BotCH4
        {
            get { return (double)GetValue(Vgs1BotCH4Property); }
            set { SetValue(Vgs1BotCH4Property, value); }
        }
        /// <summary>
        /// Vgs2BotCH4 mirrors Vgs2BotCH3 in shape only. The two channels share no storage, so
        /// copying one channel's settings to another means setting each identifier.
        /// </summary>
        public double Vgs2BotCH4
        {
            get { return (double)GetValue(Vgs2BotCH4Property); }
            set { SetValue(Vgs2BotCH4Property, value); }
        }
        public double QgBotCH4
        {
            get { return (double)GetValue(QgBotCH4Property); }
            set { SetValue(QgBotCH4Property, value); }
        }
        public double RgateBotCH4
        {
            get { return (double)GetValue(RgateBotCH4Property); }
            set { SetValue(RgateBotCH4Property, value); }
        }
        public double VdiodeBotFetsCH4
        {
            get { return (double)GetValue(VdiodeBotFetsCH4Property); }
            set { SetValue(VdiodeBotFetsCH4Property, value); }
        }
        /// <summary>
        /// The vendor text for channel four is read with a (string) cast, so an unset or null value
        /// comes back as null rather than throwing.
        /// </summary>
        public string BotMosfetVendorCH4
        {
            get { return (string)GetValue(BotMosfetVendorCH4Property); }
            set { SetValue(BotMosfetVendorCH4Property, value); }
        }
        public double VdssBotCH4
        {
            get { return (double)GetValue(VdssBotCH4Property); }
            set { SetValue(VdssBotCH4Property, value); }
        }
        public double QgdBotCH4
        {
            get { return (double)GetValue(QgdBotCH4Property); }
            set { SetValue(QgdBotCH4Property, value); }
        }
        /// <summary>
        /// This CH4 double follows the same unboxing rule as the rest. A stored value that is not a
        /// boxed double makes the getter throw an InvalidCastException or a NullReferenceException.
        /// </summary>
        public double CossBotCH4
        {
            get { return (double)GetValue(CossBotCH4Property); }
            set { SetValue(CossBotCH4Property, value); }
        }
        public double Rds2BotCH4
        {
            get { return (double)GetValue(Rds2BotCH4Property); }
            set { SetValue(Rds2BotCH4Property, value); }
        }
        public double Qg2BotCH4
        {
            get { return (double)GetValue(Qg2BotCH4Property); }
            set { SetValue(Qg2BotCH4Property, value); }
        }
        public double QgsBotCH4
        {
            get { return (double)GetValue(QgsBotCH4Property); }
            set { SetValue(QgsBotCH4Property, value); }
        }
        public double VmillerBotCH4
        {
            get { return (double)GetValue(VmillerBotCH4Property); }
            set { SetValue(VmillerBotCH4Property, value); }
        }
        public double VthBotCH4
        {
            get { return (double)GetValue(VthBotCH4Property); }
            set { SetValue(VthBotCH4Property, value); }
        }
        /// <summary>
        /// The channel-four dimensions follow the same independent-double pattern as channel three,
        /// with no cross-check between them or against the package text.
        /// </summary>
        public double BotMosfetLengthCH4
        {
            get { return (double)GetValue(BotMosfetLengthCH4Property); }
            set { SetValue(BotMosfetLengthCH4Property, value); }
        }
        public double BotMosfetWidthCH4
        {
            get { return (double)GetValue(BotMosfetWidthCH4Property); }
            set { SetValue(BotMosfetWidthCH4Property, value); }
        }
        public double BotMosfetHeightCH4
        {
            get { return (double)GetValue(BotMosfetHeightCH4Property); }
            set { SetValue(BotMosfetHeightCH4Property, value); }
        }
        public string BotMosfetPackageCH4
        {
            get { return (string)GetValue(BotMosfetPackageCH4Property); }
            set { SetValue(BotMosfetPackageCH4Property, value); }
        }
        /// <summary>
        /// The channel-four user note is stored exactly as given. The wrapper does no trimming or
        /// length limit.
        /// </summary>
        public string BotMosfetUserNoteCH4
        {
            get { return (string)GetValue(BotMosfetUserNoteCH4Property); }
            set { SetValue(BotMosfetUserNoteCH4Property, value); }
        }
        /// <summary>
        /// This closes the channel-four bottom group. Each of its wrappers pairs the CH4-suffixed
        /// property name with the matching CH4-suffixed identifier.
        /// </summary>
        public double BotFetThermalImpedanceCH4
        {
            get { return (double)GetValue(BotFetThermalImpedanceCH4Property); }
            set { SetValue(BotFetThermalImpedanceCH4Property, value); }
        }

        #endregion
        #endregion

        #region Sync Fet CH1 pin properties

        #region SynFET FET Selection - CH1 Stage2

        /// <summary>
        /// The Stage2 sync groups use a different naming scheme: the channel sits in the middle and
        /// Stage2 always ends the name (SyncFetCH1PartNameStage2). Lookups that assemble names from
        /// a channel number and stage must put both pieces in those positions.
        /// </summary>
        public string SyncFetCH1PartNameStage2
        {
            get { return (string)GetValue(SyncFetCH1PartNameStage2Property); }
            set { SetValue(SyncFetCH1PartNameStage2Property, value); }
        }
        /// <summary>
        /// The sync device count is also a double. It accepts 0, fractions and negatives without
        /// any check in this wrapper.
        /// </summary>
        public double NumOfCH1SyncMosfetsStage2
        {
            get { return (double)GetValue(NumOfCH1SyncMosfetsStage2Property); }
            set { SetValue(NumOfCH1SyncMosfetsStage2Property, value); }
        }
        /// <summary>
        /// RdsSyncCH1Stage2, Rds1SyncCH1Stage2 and Rds2SyncCH1Stage2 are three separate
        /// identifiers. The wrappers never copy between them.
        /// </summary>
        public double RdsSyncCH1Stage2
        {
            get { return (double)GetValue(RdsSyncCH1Stage2Property); }
            set { SetValue(RdsSyncCH1Stage2Property, value); }
        }
        public double Rds1SyncCH1Stage2
        {
            get { return (double)GetValue(Rds1SyncCH1Stage2Property); }
            set { SetValue(Rds1SyncCH1Stage2Property, value); }
        }
        public double Vgs1SyncCH1Stage2
        {
            get { return (double)GetValue(Vgs1SyncCH1Stage2Property); }
            set { SetValue(Vgs1SyncCH1Stage2Property, value); }
        }
        public double Vgs2SyncCH1Stage2
        {
            get { return (double)GetValue(Vgs2SyncCH1Stage2Property); }
            set { SetValue(Vgs2SyncCH1Stage2Property, value); }
        }
        public double QgSyncCH1Stage2
        {
            get { return (double)GetValue(QgSyncCH1Stage2Property); }
            set { SetValue(QgSyncCH1Stage2Property, value); }
        }
        public double RgateSyncCH1Stage2
        {
            get { return (double)GetValue(RgateSyncCH1Stage2Property); }
            set { SetValue(RgateSyncCH1Stage2Property, value); }
        }
        /// <summary>
        /// The sync diode entry keeps the plural VdiodeSyncFets spelling before the channel and
        /// stage. Name-based lookups must match it exactly.
        /// </summary>
        public double VdiodeSyncFetsCH1Stage2
        {
            get { return (double)GetValue(VdiodeSyncFetsCH1Stage2Property); }
            set { SetValue(VdiodeSyncFetsCH1Stage2Property, value); }
        }
        /// <summary>
        /// The sync vendor text uses the (string) cast, so it passes null through instead of
        /// throwing.
        /// </summary>
        public string SyncMosfetVendorCH1Stage2
        {
            get { return (string)GetValue(SyncMosfetVendorCH1Stage2Property); }
            set { SetValue(SyncMosfetVendorCH1Stage2Property, value); }
        }
        public double VdssSyncCH1Stage2
        {
            get { return (double)GetValue(VdssSyncCH1Stage2Property); }
            set { SetValue(VdssSyncCH1Stage2Property, value); }
        }
        public double QgdSyncCH1Stage2
        {
            get { return (double)GetValue(QgdSyncCH1Stage2Property); }
            set { SetValue(QgdSyncCH1Stage2Property, value); }
        }
        public double CossSyncCH1Stage2
        {
            get { return (double)GetValue(CossSyncCH1Stage2Property); }
            set { SetValue(CossSyncCH1Stage2Property, value); }
        }
        public double Rds2SyncCH1Stage2
        {
            get { return (double)GetValue(Rds2SyncCH1Stage2Property); }
            set { SetValue(Rds2SyncCH1Stage2Property, value); }
        }
        public double Qg2SyncCH1Stage2
        {
            get { return (double)GetValue(Qg2SyncCH1Stage2Property); }
            set { SetValue(Qg2SyncCH1Stage2Property, value); }
        }
        public double QgsSyncCH1Stage2
        {
            get { return (double)GetValue(QgsSyncCH1Stage2Property); }
            set { SetValue(QgsSyncCH1Stage2Property, value); }
        }
        public double VmillerSyncCH1Stage2
        {
            get { return (double)GetValue(VmillerSyncCH1Stage2Property); }
            set { SetValue(VmillerSyncCH1Stage2Property, value); }
        }
        public double VthSyncCH1Stage2
        {
            get { return (double)GetValue(VthSyncCH1Stage2Property); }
            set { SetValue(VthSyncCH1Stage2Property, value); }
        }
        /// <summary>
        /// The sync dimensions for channel one are three independent doubles. Nothing links them to
        /// SyncMosfetPackageCH1Stage2.
        /// </summary>
        public double SyncMosfetLengthCH1Stage2
        {
            get { return (double)GetValue(SyncMosfetLengthCH1Stage2Property); }
            set { SetValue(SyncMosfetLengthCH1Stage2Property, value); }
        }
        public double SyncMosfetWidthCH1Stage2
        {
            get { return (double)GetValue(SyncMosfetWidthCH1Stage2Property); }
            set { SetValue(SyncMosfetWidthCH1Stage2Property, value); }
        }
        public double SyncMosfetHeightCH1Stage2
        {
            get { return (double)GetValue(SyncMosfetHeightCH1Stage2Property); }
            set { SetValue(SyncMosfetHeightCH1Stage2Property, value); }
        }
        public string SyncMosfetPackageCH1Stage2
        {
            get { return (string)GetValue(SyncMosfetPackageCH1Stage2Property); }
            set { SetValue(SyncMosfetPackageCH1Stage2Property, value); }
        }
        public string SyncMosfetUserNoteCH1Stage2
        {
            get { return (string)GetValue(SyncMosfetUserNoteCH1Stage2Property); }
            set { SetValue(SyncMosfetUserNoteCH1Stage2Property, value); }
        }
        /// <summary>
        /// This ends the channel-one Stage2 group. Its values are separate from every
        /// bottom-channel entry even where the parameter names match.
        /// </summary>
        public double SyncFetThermalImpedanceCH1Stage2
        {
            get { return (double)GetValue(SyncFetThermalImpedanceCH1Stage2Property); }
            set { SetValue(SyncFetThermalImpedanceCH1Stage2Property, value); }
        }

        #endregion
        #endregion

        #region Sync Fet CH2 pin properties

        #region SynFET FET Selection - CH2 Stage2

        /// <summary>
        /// Channel two's Stage2 group repeats channel one's names with CH2 in place of CH1. Each
        /// wrapper points at its own CH2 identifier, so the channels never share values.
        /// </summary>
        public string SyncFetCH2PartNameStage2
        {
            get { return (string)GetValue(SyncFetCH2PartNameStage2Property); }
            set { SetValue(SyncFetCH2PartNameStage2Property, value); }
        }
        /// <summary>
        /// Like the other sync counts, this double is not validated or rounded by its wrapper.
        /// </summary>
        public double NumOfCH2SyncMosfetsStage2
        {
            get { return (double)GetValue(NumOfCH2SyncMosfetsStage2Property); }
            set { SetValue(NumOfCH2SyncMosfetsStage2Property, value); }
        }
        public double RdsSyncCH2Stage2
        {
            get { return (double)GetValue(RdsSyncCH2Stage2Property); }
            set { SetValue(RdsSyncCH2Stage2Property, value); }
        }
        public double Rds1SyncCH2Stage2
        {
            get { return (double)GetValue(Rds1SyncCH2Stage2Property); }
            set { SetValue(Rds1SyncCH2Stage2Property, value); }
        }
        public double Vgs1SyncCH2Stage2
        {
            get { return (double)GetValue(Vgs1SyncCH2Stage2Property); }
            set { SetValue(Vgs1SyncCH2Stage2Property, value); }
        }
        public double Vgs2SyncCH2Stage2
        {
            get { return (double)GetValue(Vgs2SyncCH2Stage2Property); }
            set { SetValue(Vgs2SyncCH2Stage2Property, value); }
        }
        public double QgSyncCH2Stage2
        {
            get { return (double)GetValue(QgSyncCH2Stage2Property); }
            set { SetValue(QgSyncCH2Stage2Property, value); }
        }
        public double RgateSyncCH2Stage2
        {
            get { return (double)GetValue(RgateSyncCH2Stage2Property); }
            set { SetValue(RgateSyncCH2Stage2Property, value); }
        }
        public double VdiodeSyncFetsCH2Stage2
        {
            get { return (double)GetValue(VdiodeSyncFetsCH2Stage2Property); }
            set { SetValue(VdiodeSyncFetsCH2Stage2Property, value); }
        }
        /// <summary>
        /// The channel-two vendor string is read with a (string) cast, and null is passed through
        /// unchanged.
        /// </summary>
        public string SyncMosfetVendorCH2Stage2
        {
            get { return (string)GetValue(SyncMosfetVendorCH2Stage2Property); }
            set { SetValue(SyncMosfetVendorCH2Stage2Property, value); }
        }
        public double VdssSyncCH2Stage2
        {
            get { return (double)GetValue(VdssSyncCH2Stage2Property); }
            set { SetValue(VdssSyncCH2Stage2Property, value); }
        }
        public double QgdSyncCH2Stage2
        {
            get { return (double)GetValue(QgdSyncCH2Stage2Property); }
            set { SetValue(QgdSyncCH2Stage2Property, value); }
        }
        public double CossSyncCH2Stage2
        {
            get { return (double)GetValue(CossSyncCH2Stage2Property); }
            set { SetValue(CossSyncCH2Stage2Property, value); }
        }
        public double Rds2SyncCH2Stage2
        {
            get { return (double)GetValue(Rds2SyncCH2Stage2Property); }
            set { SetValue(Rds2SyncCH2Stage2Property, value); }
        }
        public double Qg2SyncCH2Stage2
        {
            get { return (double)GetValue(Qg2SyncCH2Stage2Property); }
            set { SetValue(Qg2SyncCH2Stage2Property, value); }
        }
        public double QgsSyncCH2Stage2
        {
            get { return (double)GetValue(QgsSyncCH2Stage2Property); }
            set { SetValue(QgsSyncCH2Stage2Property, value); }
        }
        public double VmillerSyncCH2Stage2
        {
            get { return (double)GetValue(VmillerSyncCH2Stage2Property); }
            set { SetValue(VmillerSyncCH2Stage2Property, value); }
        }
        public double VthSyncCH2Stage2
        {
            get { return (double)GetValue(VthSyncCH2Stage2Property); }
            set { SetValue(VthSyncCH2Stage2Property, value); }
        }
        public double SyncMosfetLengthCH2Stage2
        {
            get { return (double)GetValue(SyncMosfetLengthCH2Stage2Property); }
            set { SetValue(SyncMosfetLengthCH2Stage2Property, value); }
        }
        public double SyncMosfetWidthCH2Stage2
        {
            get { return (double)GetValue(SyncMosfetWidthCH2Stage2Property); }
            set { SetValue(SyncMosfetWidthCH2Stage2Property, value); }
        }
        public double SyncMosfetHeightCH2Stage2
        {
            get { return (double)GetValue(SyncMosfetHeightCH2Stage2Property); }
            set { SetValue(SyncMosfetHeightCH2Stage2Property, value); }
        }
        public string SyncMosfetPackageCH2Stage2
        {
            get { return (string)GetValue(SyncMosfetPackageCH2Stage2Property); }
            set { SetValue(SyncMosfetPackageCH2Stage2Property, value); }
        }
        public string SyncMosfetUserNoteCH2Stage2
        {
            get { return (string)GetValue(SyncMosfetUserNoteCH2Stage2Property); }
            set { SetValue(SyncMosfetUserNoteCH2Stage2Property, value); }
        }
        /// <summary>
        /// This closes the channel-two Stage2 group with the same GetValue/SetValue pairing on the
        /// matching CH2 identifier.
        /// </summary>
        public double SyncFetThermalImpedanceCH2Stage2
        {
            get { return (double)GetValue(SyncFetThermalImpedanceCH2Stage2Property); }
            set { SetValue(SyncFetThermalImpedanceCH2Stage2Property, value); }
        }

        #endregion
        #endregion

        #region Sync Fet CH3 pin properties

        #region SynFET FET Selection - CH3 Stage2

        /// <summary>
        /// Channel three's Stage2 group uses the same layout and naming, with CH3 in the middle and
        /// Stage2 at the end of each name.
        /// </summary>
        public string SyncFetCH3PartNameStage2
        {
            get { return (string)GetValue(SyncFetCH3PartNameStage2Property); }
            set { SetValue(SyncFetCH3PartNameStage2Property, value); }
        }
        /// <summary>
        /// The channel-three sync count is a double, stored as given.
        /// </summary>
        public double NumOfCH3SyncMosfetsStage2
        {
            get { return (double)GetValue(NumOfCH3SyncMosfetsStage2Property); }
            set { SetValue(NumOfCH3SyncMosfetsStage2Property, value); }
        }
        public double RdsSyncCH3Stage2
        {
            get { return (double)GetValue(RdsSyncCH3Stage2Property); }
            set { SetValue(RdsSyncCH3Stage2Property, value); }
        }
        public double Rds1SyncCH3Stage2
        {
            get { return (double)GetValue(Rds1SyncCH3Stage2Property); }
            set { SetValue(Rds1SyncCH3Stage2Property, value); }
        }
        public double Vgs1SyncCH3Stage2
        {
            get { return (double)GetValue(Vgs1SyncCH3Stage2Property); }
            set { SetValue(Vgs1SyncCH3Stage2Property, value); }
        }
        public double Vgs2SyncCH3Stage2
        {
            get { return (double)GetValue(Vgs2SyncCH3Stage2Property); }
            set { SetValue(Vgs2SyncCH3Stage2Property, value); }
        }
        public double QgSyncCH3Stage2
        {
            get { return (double)GetValue(QgSyncCH3Stage2Property); }
            set { SetValue(QgSyncCH3Stage2Property, value); }
        }
        public double RgateSyncCH3Stage2
        {
            get { return (double)GetValue(RgateSyncCH3Stage2Property); }
            set { SetValue(RgateSyncCH3Stage2Property, value); }
        }
        public double VdiodeSyncFetsCH3Stage2
        {
            get { return (double)GetValue(VdiodeSyncFetsCH3Stage2Property); }
            set { SetValue(VdiodeSyncFetsCH3Stage2Property, value); }
        }
        /// <summary>
        /// The channel-three vendor text follows the same null-passing (string) cast as the other
        /// string entries.
        /// </summary>
        public string SyncMosfetVendorCH3Stage2
        {
            get { return (string)GetValue(SyncMosfetVendorCH3Stage2Property); }
            set { SetValue(SyncMosfetVendorCH3Stage2Property, value); }
        }
        public double VdssSyncCH3Stage2
        {
            get { return (double)GetValue(VdssSyncCH3Stage2Property); }
            set { SetValue(VdssSyncCH3Stage2Property, value); }
        }
        public double QgdSyncCH3Stage2
        {
            get { return (double)GetValue(QgdSyncCH3Stage2Property); }
            set { SetValue(QgdSyncCH3Stage2Property, value); }
        }
        public double CossSyncCH3Stage2
        {
            get { return (double)GetValue(CossSyncCH3Stage2Property); }
            set { SetValue(CossSyncCH3Stage2Property, value); }
        }
        public double Rds2SyncCH3Stage2
        {
            get { return (double)GetValue(Rds2SyncCH3Stage2Property); }
            set { SetValue(Rds2SyncCH3Stage2Property, value); }
        }
        public double Qg2SyncCH3Stage2
        {
            get { return (double)GetValue(Qg2SyncCH3Stage2Property); }
            set { SetValue(Qg2SyncCH3Stage2Property, value); }
        }
        public double QgsSyncCH3Stage2
        {
            get { return (double)GetValue(QgsSyncCH3Stage2Property); }
            set { SetValue(QgsSyncCH3Stage2Property, value); }
        }
        public double VmillerSyncCH3Stage2
        {
            get { return (double)GetValue(VmillerSyncCH3Stage2Property); }
            set { SetValue(VmillerSyncCH3Stage2Property, value); }
        }
        public double VthSyncCH3Stage2
        {
            get { return (double)GetValue(VthSyncCH3Stage2Property); }
            set { SetValue(VthSyncCH3Stage2Property, value); }
        }
        public double SyncMosfetLengthCH3Stage2
        {
            get { return (double)GetValue(SyncMosfetLengthCH3Stage2Property); }
            set { SetValue(SyncMosfetLengthCH3Stage2Property, value); }
        }
        public double SyncMosfetWidthCH3Stage2
        {
            get { return (double)GetValue(SyncMosfetWidthCH3Stage2Property); }
            set { SetValue(SyncMosfetWidthCH3Stage2Property, value); }
        }
        public double SyncMosfetHeightCH3Stage2
        {
            get { return (double)GetValue(SyncMosfetHeightCH3Stage2Property); }
            set { SetValue(SyncMosfetHeightCH3Stage2Property, value); }
        }
        public string SyncMosfetPackageCH3Stage2
        {
            get { return (string)GetValue(SyncMosfetPackageCH3Stage2Property); }
            set { SetValue(SyncMosfetPackageCH3Stage2Property, value); }
        }
        public string SyncMosfetUserNoteCH3Stage2
        {
            get { return (string)GetValue(SyncMosfetUserNoteCH3Stage2Property); }
            set { SetValue(SyncMosfetUserNoteCH3Stage2Property, value); }
        }
        /// <summary>
        /// This ends the channel-three Stage2 group. Its thermal entry is independent of every
        /// other channel's thermal entry.
        /// </summary>
        public double SyncFetThermalImpedanceCH3Stage2
        {
            get { return (double)GetValue(SyncFetThermalImpedanceCH3Stage2Property); }
            set { SetValue(SyncFetThermalImpedanceCH3Stage2Property, value); }
        }

        #endregion

        #endregion

        #region Sync Fet CH4 pin properties

        #region SynFET FET Selection - CH4 Stage2

        /// <summary>
        /// Channel four's Stage2 group starts with the part name and then the count, Rds, Vgs and
        /// charge entries, in the same name order as channels one to three.
        /// </summary>
        public string SyncFetCH4PartNameStage2
        {
            get { return (string)GetValue(SyncFetCH4PartNameStage2Property); }
            set { SetValue(SyncFetCH4PartNameStage2Property, value); }
        }
        /// <summary>
        /// The channel-four sync count is a double with no validation, like the other counts.
        /// </summary>
        public double NumOfCH4SyncMosfetsStage2
        {
            get { return (double)GetValue(NumOfCH4SyncMosfetsStage2Property); }
            set { SetValue(NumOfCH4SyncMosfetsStage2Property, value); }
        }
        public double RdsSyncCH4Stage2
        {
            get { return (double)GetValue(RdsSyncCH4Stage2Property); }
            set { SetValue(RdsSyncCH4Stage2Property, value); }
        }
        public double Rds1SyncCH4Stage2
        {
            get { return (double)GetValue(Rds1SyncCH4Stage2Property); }
            set { SetValue(Rds1SyncCH4Stage2Property, value); }
        }
        public double Vgs1SyncCH4Stage2
        {
            get { return (double)GetValue(Vgs1SyncCH4Stage2Property); }
            set { SetValue(Vgs1SyncCH4Stage2Property, value); }
        }
        public double Vgs2SyncCH4Stage2
        {
            get { return (double)GetValue(Vgs2SyncCH4Stage2Property); }
            set { SetValue(Vgs2SyncCH4Stage2Property, value); }
        }
        public double QgSyncCH4Stage2
        {
            get { return (double)GetValue(QgSyncCH4Stage2Property); }
            set { SetValue(QgSyncCH4Stage2Property, value); }
        }
        public double RgateSyncCH4Stage2
        {
            get { return (double)GetValue(RgateSyncCH4Stage2Property); }
            set { SetValue(RgateSyncCH4Stage2Property, value); }
        }
        /// <summary>
        /// This keeps the same plural VdiodeSyncFets spelling as the other sync channels.
        /// </summary>
        public double VdiodeSyncFetsCH4Stage2
        {
            get { return (double)GetValue(VdiodeSyncFetsCH4Stage2Property); }
            set { SetValue(VdiodeSyncFetsCH4Stage2Property, value); }
        }
        public string SyncMosfetVendorCH4Stage2
        {
            get { return (string)GetValue(SyncMosfetVendorCH4Stage2Property); }
            set { SetValue(SyncMosfetVendorCH4Stage2Property, value); }
        }
        public double VdssSyncCH4Stage2
        {
            get { return (double)GetValue(VdssSyncCH4Stage2Property); }
            set { SetValue(VdssSyncCH4Stage2Property, value); }
        }
        public double QgdSyncCH4Stage2
        {
            get { return (double)GetValue(QgdSyncCH4Stage2Property); }
            set { SetValue(QgdSyncCH4Stage2Property, value); }
        }
        public double CossSyncCH4Stage2
        {
            get { return (double)GetValue(CossSyncCH4Stage2Property); }
            set { SetValue(CossSyncCH4Stage2Property, value); }
        }
        public double Rds2SyncCH4Stage2
        {
            get { return (double)GetValue(Rds2SyncCH4Stage2Property); }
            set { SetValue(Rds2SyncCH4Stage2Property, value); }
        }
        public double Qg2SyncCH4Stage2
        {
            get { return (double)GetValue(Qg2SyncCH4Stage2Property); }
            set { SetValue(Qg2SyncCH4Stage2Property, value); }
        }
        public double QgsSyncCH4Stage2
        {
            get { return (double)GetValue(QgsSyncCH4Stage2Property); }
            set { SetValue(QgsSyncCH4Stage2Property, value); }
        }
        public double VmillerSyncCH4Stage2
        {
            get { return (double)GetValue(VmillerSyncCH4Stage2Property); }
            set { SetValue(VmillerSyncCH4Stage2Property, value); }
        }
        /// <summary>
        /// This is the last wrapper in this part of the class. As with the others, reading it
        /// before any value is set returns the default from the identifier's metadata, and the
        /// (double) cast requires that default to be a boxed double.
        /// </summary>
        public double VthSyncCH4Stage2
        {
            get { return (double)GetValue(VthSyncCH4Stage2Property); }
            set { SetValue(VthSyncCH4Stage2Property, value); }
        }

        #endregion

        #endregion

    }
}
