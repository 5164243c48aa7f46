/*
 * Holds editor-side constants: preference key strings, a colour for the local asset load mode, and
 * names of server environments.
 */
using System;
using UnityEngine;


public class ConstantsEditor : MonoBehaviour
{

    /// <summary>
    /// String consts for preferences
    /// </summary>
    public static class KEYS {
        /// <summary>
        /// These keys are static fields rather than const, so they can be reassigned at runtime,
        /// unlike the Environment values.
        /// </summary>
        public static string LOCAL_ASSET_BUNDLES = "LOCAL_ASSET_BUNDLES";
        public static string SW_SERVER = "SW_SERVER";
        public static string MOBAGE_ENVIRONMENT = "MB_ENVIRONMENT";
        public static string EDITOR_FB_ACCESS_TOKEN = "EDITOR_FB_ACCESS_TOKEN";
        public static string EDITOR_FB_ID = "EDITOR_FB_ID";
    }

    public static class LoadLocalAssetMode {
        public static Color LOCAL_LOAD_MODE = new Color(255f, 248f, 0f, 255f);
    }

    public static class Environment
    {
        /// <summary>
        /// Environment names are compile-time const strings, so they can be used as switch case
        /// labels.
        /// </summary>
        public const string DEVELOPMENT = "dev";
        public const string DEVELOPMENT2 = "dev2";
        public const string DEVELOPMENT3 = "dev3";
        public const string STAGE = "stage";
        public const string STAGE2 = "stage2";
        public const string STAGE3 = "stage3";
        public const string STAGE4 = "stage4";
        public const string LOCALHOST = "localhost";
        public const string PREPROD1 = "preprod1";
        public const string PREPROD2 = "preprod2";
        public const string PRODUCTION_BLUE = "production_blue";
        public const string PRODUCTION_GREEN = "production_green";

    }


}
