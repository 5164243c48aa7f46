/*
 * Local localization data: a db component maps keys to per-language strings, flattening its
 * dictionary into parallel lists for Unity serialization and rebuilding it after load. The manager
 * loads the db from Resources if none is assigned, picks a language from the system language with
 * an English fallback, broadcasts OnLocalize, and answers key lookups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


namespace LocalDataModel{

    [System.Serializable]
    public class LocalLocalizationDM {
        public string es;
        public string en;
        public string de;
        public string fr;
        public string it;
    }

    public class LocalDataModelDb : MonoBehaviour , ISerializationCallbackReceiver

    {
        public Dictionary<string, LocalLocalizationDM> localizations;


        /// <summary>
        /// These are parallel lists: the key at index i pairs with the value at index i. Unity
        /// serializes lists but not Dictionary.
        /// </summary>
        public List<string> _localizationKeys;
        public List<LocalLocalizationDM> _localizationValues;

        public void OnBeforeSerialize()
        {
            _localizationKeys.Clear();
            _localizationValues.Clear();

            foreach (KeyValuePair<string, LocalLocalizationDM> entry in localizations)
            {
                // Keys are stored lower-cased, so after a round trip the dictionary holds
                // lower-case keys. Two keys that differ only by case would make Add throw on
                // reload.
                _localizationKeys.Add(entry.Key.ToLower());
                _localizationValues.Add(entry.Value);
            }
        }

        public void OnAfterDeserialize()
        {
            localizations = new Dictionary<string, LocalLocalizationDM>();

            // Min makes mismatched lengths drop the extras: 5 keys and 4 values give 4 entries.
            int numItems = Mathf.Min(
                _localizationKeys.Count,
                _localizationValues.Count);

            for (int i = 0; i != numItems; i++)
            {
                localizations.Add(
                    _localizationKeys[i],
                    _localizationValues[i]);
            }
        }
    }

    

    public class LocalDataModelManager : Singleton<LocalDataModelManager>
    {
        public LocalDataModelDb db;
        SystemLanguage currentLanguage = SystemLanguage.Unknown;
        SystemLanguage DefaultLanguage = SystemLanguage.English;

        void Awake()
        {
            
        }

        void SetLanguage() {

            var appLan = Application.systemLanguage;

            switch (appLan)
            {
                case SystemLanguage.Spanish:
                case SystemLanguage.French:
                case SystemLanguage.Italian:
                case SystemLanguage.German:
                case SystemLanguage.English:
                    this.currentLanguage = appLan;
                    break;
                default:
                    // Any language other than the five listed falls back to English.
                    this.currentLanguage = DefaultLanguage; 
                    break;
            }
        }

        public IEnumerator LoadLocalData()
        {

            if (db == null)
            {

                ResourceRequest request = Resources.LoadAsync<LocalDataModelDb>("LocalDataModel/LocalDataModel");
                // The request is polled once per frame until the asynchronous load finishes.
                while (!request.isDone)
                {
                    yield return null;
                }

                db = request.asset as LocalDataModelDb;
            }

            SetLanguage();

            // The broadcast comes after SetLanguage so that OnLocalize receivers read strings in
            // the chosen language.
            UIRoot.Broadcast("OnLocalize");

            
        }

        public string GetLocalizationKey(string key)
        {
            if (db == null)
            {
                Log.Warning(this, "Unable to fetch localization... localizations db is empty");
                return key;
            }
          

            if (db.localizations == null)
            {
                Log.Warning(this, "Unable to fetch localization... localizations db is empty");
                return key;
            }
            if (db.localizations.Count == 0)
            {
                Log.Warning(this, "Unable to fetch localization... localizations db is empty");
                return key;
            }
            var loc = db.localizations.TryGetValue(key);
            // An exact match is tried first, then the lower-case form, which matches keys saved by
            // OnBeforeSerialize.
            if (loc == null && key != null)
                loc = db.localizations.TryGetValue(key.ToLower());
            if (loc == null)
            {
                // A missing key returns an empty string, while a missing or empty db returns the
                // key itself.
                return string.Empty;
            }
            string ret = string.Empty;
			// If LoadLocalData has not run, currentLanguage is still Unknown, no case matches, and
			// the English fallback below applies.
			switch (currentLanguage) {
				case SystemLanguage.English                 :ret=loc.en; break;
                case SystemLanguage.Spanish:				ret=loc.es; break;
				case SystemLanguage.French:				    ret=loc.fr; break;
				case SystemLanguage.Italian:				ret=loc.it; break;
				case SystemLanguage.German:				    ret=loc.de; break;
            }
			
            // An empty translation falls back to English; for example, a blank it field with
            // Italian selected returns en.
            if (string.IsNullOrEmpty(ret))
				ret = loc.en;
			
            return ret;
        }
    }
}
