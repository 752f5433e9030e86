using System;


// This file contains version constants that are used during implementation
namespace PELLERIX
{
    /// <summary>
    /// Every member is const, so the C# compiler copies each value into the code that reads it at
    /// build time; callers see a changed value only after they are rebuilt. The class has no access
    /// modifier, so it is internal to its assembly.
    /// </summary>
    class Version
    {
        ////////////////////////////
        // General Definitions
        ////////////////////////////
        // Company
        public const string Company = "Example Software Studio";

        // Copyright
        public const string Copyright_2024 = "Copyright © 2024 Example Software Studio";
        public const string Copyright_2023 = "Copyright © 2023-2024 Example Software Studio";
        public const string Copyright_2022 = "Copyright © 2022-2024 Example Software Studio";
        public const string Copyright_2021 = "Copyright © 2021-2024 Example Software Studio";
        public const string Copyright_2020 = "Copyright © 2020-2024 Example Software Studio";
        public const string Copyright_2019 = "Copyright © 2019-2024 Example Software Studio";
        public const string Copyright_2018 = "Copyright © 2018-2024 Example Software Studio";
        public const string Copyright_2017 = "Copyright © 2017-2024 Example Software Studio";
        public const string Copyright_2016 = "Copyright © 2016-2024 Example Software Studio";
        public const string Copyright_2015 = "Copyright © 2015-2024 Example Software Studio";
        public const string Copyright_2014 = "Copyright © 2014-2024 Example Software Studio";
        public const string Copyright_2013 = "Copyright © 2013-2024 Example Software Studio";
        public const string Copyright_2012 = "Copyright © 2012-2024 Example Software Studio";
        public const string Copyright_2011 = "Copyright © 2011-2024 Example Software Studio";
        public const string Copyright_2010 = "Copyright © 2010-2024 Example Software Studio";
        public const string Copyright_2009 = "Copyright © 2009-2024 Example Software Studio";

        // Library Versions
        public const string LibraryBuildVersion = "284";

        ///////////////////////////////////
        // Project / Executable definitions
        ///////////////////////////////////

        // KWT3 ++++++++++++++++++++++++++++++++++++++
        public const string FirmwareUpdateVersion = "89";
        public const string KWTVersion            = "18";
        /// <summary>
        /// The integer and string forms of one version are separate constants with nothing tying
        /// them, so a change to one must be repeated in the other by hand.
        /// </summary>
        public const int KWTIntVersion           = 20518;
        public const string KWT3MinorVersion      = "4";
        public const string KWT3Version           = "18";
        /// <summary>
        /// An integer version suits ordered comparison, whereas the string parts compare as text,
        /// where "9" sorts after "18".
        /// </summary>
        public const int KWT3IntVersion          = 30418;
        public const string WTPMinorVersion       = "0";
        public const string WTPVersion            = "0";
        public const int WTPIntVersion           = 40000;
        /// <summary>
        /// Build parts are plain strings, so no numeric range is checked and any text compiles.
        /// </summary>
        public const string KWTServerVersion      = "45";
        public const string RaceViewerSubVersion  = "8";
        public const string RaceViewerBuildNumber = "31";
        public const string ControlPointVersion   = "6";

        // CBW  +++++++++++++++++++++++++++++++++++++
        public const string CBWSubVersion        = "2";
        public const string CBWBuildNumber       = "7";

        // KWTremote ++++++++++++++++++++++++++++++++
        public const string KWTremoteSubVersion  = "6";
        public const string KWTremoteBuildNumber = "15";
        /// <summary>
        /// This integer must be kept in step with the two string parts just before it by hand.
        /// </summary>
        public const int KWTremoteIntVersion    = 10615;

        // KWTmobile ++++++++++++++++++++++++++++++++
        public const string KWTmobileSubVersion  = "0";
        public const string KWTmobileBuildNumber = "1";
        public const int KWTmobileIntVersion     = 30001;

        // KWTDBUtil ++++++++++++++++++++++++++++++++
        public const string KWTDBUtilSubVersion  = "4";
        public const string KWTDBUtilBuildNumber = "4";

        // RLVtool ++++++++++++++++++++++++++++++++++
        public const string RLVToolSubVersion    = "1";
        public const string RLVToolBuildNumber   = "4";

        // OBMENOSupportTool ++++++++++++++++++++++++++
        public const string OBMENOSupportToolSubVersion   = "4";
        public const string OBMENOSupportToolBuildNumber  = "28";

        // misc.
        public const string PELLERIXTracerAppVersion  = "1.0.1.9";
        /// <summary>
        /// This integer is kept in step with the dotted string just before it by hand.
        /// </summary>
        public const int PELLERIXTracerAppIntVersion = 10109;
        /// <summary>
        /// Inside namespace PELLERIX the name Version resolves to this class, not System.Version,
        /// so code there that parses these dotted strings must write System.Version in full.
        /// </summary>
        public const string PELLERIXFileMergeVersion  = "1.0.0.2";
        public const string PELLERIXCryptorVersion    = "1.0.1.1";
        public const string WWScommerceVersion   = "1.0.0.3";
        public const string WTPCourseThumbVersion = "1.0.0.6";
        public const string WTPPortalVersion     = "2.0.6.53";
        public const string WTPForumVersion      = "1.0.1.6";

        public const string TrainingPortalVersion = "1.0.2.8";
        public const string RLVPortalVersion      = "1.0.0.0";
        /// <summary>
        /// Here the integer comes before its string; both still have to change together.
        /// </summary>
        public const int TourCreatorIntVersion = 50000;
        public const string TourCreatorVersion = "5.0.0.0";
    }
}
