/*
 * Holds compile-time switches and color settings that tailor the UI for a particular branding. The
 * bool and string constants are read directly by other code. Each Color property parses its
 * private string through String2ColorConvertor.ToColor on every read, with no caching. Two button
 * gradient ends are not stored at all; they are computed by lightening the other end's parsed
 * color. An unparsable string gives Color.Empty (alpha and all channels zero) rather than an
 * exception, so a bad entry shows up as a wrong color instead of a crash.
 */
using System;
using System.Drawing;
using System.Linq;


namespace DRAREREX.Framework.UI.OEM
{
    public static class OemUiTuning
    {
   
        /// <summary>
        /// All flags are public const, so their values are copied into every assembly that reads
        /// them at compile time. Changing one takes effect only after those assemblies are rebuilt,
        /// and branches that test a constant can be compiled out entirely.
        /// </summary>
        public const bool HideAllWebServerFeatures = false;

        /// <summary>
        /// These are compile-time strings like the flags; nothing in this class combines the domain
        /// with the suffix.
        /// </summary>
        public const string BaseLdapDomain = "sampledomain";
        public const string BaseLdapSuffix = "example";

        public const bool HideAllDetectorAndSearchFeatures = false;

        public const bool HideDetectorFeatures = false;

        public const bool HideProgrammingFeatures = false;

        public const bool HideLprAndFaceGrid = false;
        
        public const bool HideFaceDetactorFeature = false;

        public const bool HideLprDetectorFeature = false;

        public const bool HideTitleSearchFeature = false;

        public const bool HideLicenseItemsForGreenITCertification = false;

        private const bool HideFaceRealtimeDetection_private = false;

        public const bool HideFaceRealtimeDetection = false;

        public const bool HideFireAndSecurityAlarmFeatures = false;

        public const bool HideAllFailoverFeatures = false;

        public const bool HideCpuInfoText = false;

        public const bool HideTitleUserInfoText = false;

        public const bool HideAllTimeCompressorFeatures = false;

        public const bool SkipHostsOnObjectTreePanel = false;

        public const bool HideMetadataSettingStoragePath = false;

  
        public const bool HideAllParametersAddingDevices = false;
     
        public const bool HideEmailNotifierButton = false;
   
        public const bool HideSpeakerNotifierButton = false;
 
        public const bool HideExportAgentButton = false;
    
        public const bool HideHotKeysSetting = false;

        public const bool HideAllLdapFeatures = false;

        public const bool HideAllowUnprotectedExportFeature = false;

        public const bool BlockPasswordAndUserLockingPolicy = false;

        public const bool HideHostInfoButtons = false;

        public const bool HideDomainFeatures = false;

        public const bool HideTagNTrackFeature = false;

        public const bool HideEmbededStorageFeature = false;

        public const bool HideImportFeature = false;
    
        public const bool DisplayOnlyMajorMinorVersion = false;

        public const bool HideCalendarSettings = false;

        /// <summary>
        /// Holds comma-separated export format names and is read only through HiddenExportFormats.
        /// </summary>
        private const string hiddenExportFormats = "";

        public static string[] HiddenExportFormats
        {
            get
            {
                // Splits afresh on every read without trimming or dropping blanks, so "a, b"
                // yields "a" and " b", and text with no comma comes back as a one-element array.
                return hiddenExportFormats.Split(',');
            }
        }

        public const bool HideAllToursPTZ = false;
        public const bool HideDefaultPasswordShow = false;
        public const bool HideDemoModeStatusShow = false;
        public const bool HideShowHeatMapCheckInSearchMode = false;

        public const bool HideRecordingModeByMotion = false;

        public const bool HideCheckBoxFullSupportedDevices = false;

        public const bool HideCheckBoxManuallySupportedDevices = false;

        public const bool HideCheckBoxUnsupportedDevices = false;

        public const bool HideCheckBoxSendSettingsDevice = false;

        public const bool HideShowVideoBufferingInDeviceSetting = false;

        public const bool HideShowAlternativeViewInDeviceSetting = false;

        public const bool HideMessageBoardOnLayoutPanel = false;

        public const bool HideaStatisticsBoardOnLayoutPanel = false;

        public const bool HideArchiveViewDepthProperty = false;

        public const bool HideVideoWallButton = false;

        public const bool HideAllFeaturesInRestrictionsTreeExceptDevices = false;

        public const bool HideLayoutTrustedInSecuretyPolicy = false;

        public const bool HideRevertButtonInRestoreUtility = false;

        public const bool HideResetButton = false;

        public const bool HideEventButtonPanelInLayout = false;

        public const bool ShowInfoRefButton = false;

        public const bool HideConfigurator = false;

        public const bool HideUtilities = false;

        public const bool LdapAvailableForLicenseTypePro = false;

        /// <summary>
        /// Colors are stored in the forms ToColor accepts: a KnownColor name such as Black; three
        /// comma-separated decimals read as red, green, blue at full opacity; four read as alpha,
        /// red, green, blue; or one hex number packed as ARGB.
        /// </summary>
        private const string headerBackColor = "150,138,213";
        private const string labelBackColor = "193,193,198";
        private const string controlBackColor = "232,228,236";
        private const string headerTextColor = "Black";
        private const string labelTextColor = "Black";
        private const string panelBackColor = "150,138,213";
        private const string buttonEnabledColor = "DarkGray";
        private const string buttonDisabledColor = "150,138,213";

        /// <summary>
        /// Border colors mix the forms. "181,253,184,50" puts 181 in alpha and 50 in blue, while
        /// the comma-free entries fail the decimal parse, fall back to hex and take the
        /// single-value path. A hex entry made only of decimal digits would be read as decimal
        /// instead.
        /// </summary>
        private const string disarmedBorderColor = "B3008000";
        private const string armedBorderColor = "181,253,184,50";
        private const string alertBorderColor = "B3FF0000";
        private const string archiveBorderColor = "158,169,169,189";
        private const string freezeBorderColor = "179,0,204,255";

        private const string rootLevelColor = "162,156,168";
        private const string panelBorderColor = "117,117,122";

        /// <summary>
        /// All archive status backgrounds use the three-value form, so each is fully opaque.
        /// </summary>
        private const string readyArchiveBackColor = "190,243,187";
        private const string unreadyArchiveBackColor = "225,225,227";
        private const string failoverArchiveBackColor = "247,239,197";
        private const string errorArchiveBackColor = "248,199,193";
        private const string warningArchiveBackColor = "249,238,60";

        private const string lightBlueSteelColor = "207,196,255";

        /// <summary>
        /// These names must match KnownColor members exactly, because Enum.TryParse in this
        /// overload is case-sensitive. "red" would fail both the name and the numeric paths and
        /// yield Color.Empty.
        /// </summary>
        private const string objectTreeInactiveTextColor = "Red";
        private const string objectTreeActiveTextColor = "White";

        /// <summary> Инструменты - цвет текста заголовков групп </summary>
        private const string toolsHeaderTextColor = "Black";

        /// <summary>
        /// These three give alpha explicitly as the first of four values; 128 here means alpha 128
        /// of 255.
        /// </summary>
        private const string archiveTimelineSelectionColor = "128,64,64,64";

        private const string archiveCalendarTitleBackColor = "255,33,152,239";

        private const string archiveTimelineCursorColor = "255,0,0,0";

        public static Color HeaderBackColor
        {
            get
            {
                return String2ColorConvertor.ToColor(headerBackColor);
            }
        }

        public static Color LabelBackColor
        {
            get
            {
                return String2ColorConvertor.ToColor(labelBackColor);
            }
        }

        public static Color ControlBackColor
        {
            get
            {
                return String2ColorConvertor.ToColor(controlBackColor);
            }
        }

        public static Color HeaderTextColor
        {
            get
            {
                return String2ColorConvertor.ToColor(headerTextColor);
            }
        }

        public static Color LabelTextColor
        {
            get
            {
                return String2ColorConvertor.ToColor(labelTextColor);
            }
        }
    
        public static Color PanelBackColor
        {
            get
            {
                return String2ColorConvertor.ToColor(panelBackColor);
            }
        }

        /// <summary>
        /// The stored color is the To end of the enabled gradient; ButtonEnabledColorFrom below is
        /// derived from it.
        /// </summary>
        public static Color ButtonEnabledColorTo
        {
            get
            {
                return String2ColorConvertor.ToColor(buttonEnabledColor);
            }
        }

        public static Color ButtonEnabledColorFrom
        {
            get
            {
                // Lightens each channel by 76, capped at 255, and keeps alpha: a channel of 200
                // becomes 255 and one of 100 becomes 176. If the source failed to parse,
                // Color.Empty gives 76,76,76 at alpha 0. The source is reparsed once per channel
                // read.
                return Color.FromArgb(
                    ButtonEnabledColorTo.A,
                    Math.Min(ButtonEnabledColorTo.R + 76, 255),
                    Math.Min(ButtonEnabledColorTo.G + 76, 255),
                    Math.Min(ButtonEnabledColorTo.B + 76, 255));
            }
        }

        public static Color ButtonDisabledColorFrom
        {
            get
            {
                // Here the stored color is the From end, the reverse of the enabled pair.
                return String2ColorConvertor.ToColor(buttonDisabledColor);
            }
        }

        public static Color ButtonDisabledColorTo
        {
            get
            {
                // Adds 30 per channel with a 255 cap: 150,138,213 becomes 180,168,243 at the same
                // alpha.
                return Color.FromArgb(
                    ButtonDisabledColorFrom.A,
                    Math.Min(ButtonDisabledColorFrom.R + 30, 255),
                    Math.Min(ButtonDisabledColorFrom.G + 30, 255),
                    Math.Min(ButtonDisabledColorFrom.B + 30, 255));
            }
        }

        public static Color DisarmedBorderColor
        {
            get
            {
                return String2ColorConvertor.ToColor(disarmedBorderColor);
            }
        }

        public static Color ArmedBorderColor
        {
            get
            {
                return String2ColorConvertor.ToColor(armedBorderColor);
            }
        }

        public static Color AlertBorderColor
        {
            get
            {
                return String2ColorConvertor.ToColor(alertBorderColor);
            }
        }

        public static Color ArchiveBorderColor
        {
            get
            {
                return String2ColorConvertor.ToColor(archiveBorderColor);
            }
        }

        public static Color FreezeBorderColor
        {
            get
            {
                return String2ColorConvertor.ToColor(freezeBorderColor);
            }
        }

        public static Color RootLevelColor
        {
            get
            {
                return String2ColorConvertor.ToColor(rootLevelColor);
            }
        }

        public static Color PanelBorderColor
        {
            get
            {
                return String2ColorConvertor.ToColor(panelBorderColor);
            }
        }

        public static Color ReadyArchiveBackColor
        {
            get
            {
                return String2ColorConvertor.ToColor(readyArchiveBackColor);
            }
        }

        public static Color UnreadyArchiveBackColor
        {
            get
            {
                return String2ColorConvertor.ToColor(unreadyArchiveBackColor);
            }
        }

        public static Color FailoverArchiveBackColor
        {
            get
            {
                return String2ColorConvertor.ToColor(failoverArchiveBackColor);
            }
        }

        public static Color ErrorArchiveBackColor
        {
            get
            {
                return String2ColorConvertor.ToColor(errorArchiveBackColor);
            }
        }

        public static Color WarningArchiveBackColor
        {
            get 
            {
                return String2ColorConvertor.ToColor(warningArchiveBackColor);
            }
        }

        public static Color LightBlueSteelColor
        {
            get
            {
                return String2ColorConvertor.ToColor(lightBlueSteelColor);
            }
        }

        /// <summary>
        /// Name-based entries go through Color.FromKnownColor. The result is therefore a known
        /// color and compares unequal to a Color.FromArgb with the same channels.
        /// </summary>
        public static Color ObjectTreeInactiveTextColor
        {
            get
            {
                return String2ColorConvertor.ToColor(objectTreeInactiveTextColor);
            }
        }

        public static Color ObjectTreeActiveTextColor
        {
            get
            {
                return String2ColorConvertor.ToColor(objectTreeActiveTextColor);
            }
        }

        /// <summary>
        /// Инструменты - цвет текста заголовков групп
        /// </summary>
        public static Color ToolsHeaderTextColor
        {
            get
            {
                return String2ColorConvertor.ToColor(toolsHeaderTextColor);
            }
        }

        public static Color ArchiveTimelineSelectionColor
        {
            get
            {
                return String2ColorConvertor.ToColor(archiveTimelineSelectionColor);
            }
        }

        public static Color ArchiveCalendarTitleBackColor
        {
            get
            {
                return String2ColorConvertor.ToColor(archiveCalendarTitleBackColor);
            }
        }

        public static Color ArchiveTimelineCursorColor
        {
            get
            {
                // An explicit alpha of 255 gives the same channels as the three-value form
                // "0,0,0", but the four-value path is taken.
                return String2ColorConvertor.ToColor(archiveTimelineCursorColor);
            }
        }

    }
}
