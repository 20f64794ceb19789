/*
 * Maps each tone region and tone type to a wave file name and resolves it to a full path under the
 * configured tones directory. The constructor builds one table per region. SetCountry picks the
 * current region from a name, and both lookup methods read that region's table. GetTone lets a
 * user-chosen ringtone file replace the Offering tone when one is configured and exists on disk;
 * GetDefaultTone ignores that override.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Elderix.Communicator.Settings;

namespace SyriFen.Framework
{
    #region Basic tone enumerations

    public enum ToneType
    {
        Offering,
        RingBack,
        DialTone,
        BusyTone,
        Invalid,
        CallMeBack,
        Dtmf0,
        Dtmf1,
        Dtmf2,
        Dtmf3,
        Dtmf4,
        Dtmf5,
        Dtmf6,
        Dtmf7,
        Dtmf8,
        Dtmf9,
        DtmfPound,
        DtmfStar,
        Beeptone
    }

    public enum ToneRegion
    {
        NorthAmerica,
        Australia,
        Brazil,
        Germany,
        France,
        Holland,
        Italy,
        LatinAmerica,
        NewZealand,
        Portugal,
        Spain,
        UnitedKingdom
    };

    #endregion Basic tone enumerations

    /// <summary>
    /// This class will contain all the names of all the files
    /// that need to be played for the audio tones
    /// </summary>
    public class ToneHelper
    {
        /// <summary>
        /// Filled once in the constructor and not changed afterwards; every ToneRegion has a table,
        /// and every table has an entry for each of the 19 ToneType values.
        /// </summary>
        private readonly Dictionary<ToneRegion, Dictionary<ToneType, string>> toneMap;
        /// <summary>
        /// Starts as NorthAmerica, the enum's zero value, until SetCountry is called.
        /// </summary>
        private ToneRegion currentRegion;

        public ToneHelper()
        {
            toneMap = new Dictionary<ToneRegion, Dictionary<ToneType, string>>();
            // Null selects the unprefixed file names used for North America.
            toneMap.Add(ToneRegion.NorthAmerica, CreateToneTypeDictionary(null));
            toneMap.Add(ToneRegion.Australia, CreateToneTypeDictionary("aus"));
            toneMap.Add(ToneRegion.Brazil, CreateToneTypeDictionary("br"));
            toneMap.Add(ToneRegion.Germany, CreateToneTypeDictionary("ger"));
            toneMap.Add(ToneRegion.France, CreateToneTypeDictionary("fr"));
            toneMap.Add(ToneRegion.Holland, CreateToneTypeDictionary("dut"));
            toneMap.Add(ToneRegion.Italy, CreateToneTypeDictionary("it"));
            toneMap.Add(ToneRegion.LatinAmerica, CreateToneTypeDictionary("lata"));
            toneMap.Add(ToneRegion.NewZealand, CreateToneTypeDictionary("zea"));
            toneMap.Add(ToneRegion.Portugal, CreateToneTypeDictionary("por"));
            toneMap.Add(ToneRegion.Spain, CreateToneTypeDictionary("spn"));
            toneMap.Add(ToneRegion.UnitedKingdom, CreateToneTypeDictionary("uk"));
        }

        /// <summary>
        /// With a region prefix, only ringback, dial, busy and invalid tones are region-specific;
        /// for example "uk" gives "uk_rbi.wav", "uk_d.wav", "uk_b.wav" and "uk_ir.wav". Offering
        /// and CallMeBack use the shared files either way.
        /// </summary>
        private static Dictionary<ToneType, string> CreateToneTypeDictionary(string region)
        {
            var result = new Dictionary<ToneType, string>();
            if (region == null)
            {
                result.Add(ToneType.Offering, "offering.wav");
                result.Add(ToneType.RingBack, "ringback.wav");
                result.Add(ToneType.DialTone, "dialtone.wav");
                result.Add(ToneType.BusyTone, "busytone.wav");
                result.Add(ToneType.Invalid, "invalid.wav");
                result.Add(ToneType.CallMeBack, "callmeback.wav");
            }
            else
            {
                result.Add(ToneType.Offering, "offering.wav");
                result.Add(ToneType.RingBack, region + "_rbi.wav");
                result.Add(ToneType.DialTone, region + "_d.wav");
                result.Add(ToneType.BusyTone, region + "_b.wav");
                result.Add(ToneType.Invalid, region + "_ir.wav");
                result.Add(ToneType.CallMeBack, "callmeback.wav");
            }
            // DTMF digits and the beep are the same files in every region.
            result.Add(ToneType.Dtmf0, "tone0.wav");
            result.Add(ToneType.Dtmf1, "tone1.wav");
            result.Add(ToneType.Dtmf2, "tone2.wav");
            result.Add(ToneType.Dtmf3, "tone3.wav");
            result.Add(ToneType.Dtmf4, "tone4.wav");
            result.Add(ToneType.Dtmf5, "tone5.wav");
            result.Add(ToneType.Dtmf6, "tone6.wav");
            result.Add(ToneType.Dtmf7, "tone7.wav");
            result.Add(ToneType.Dtmf8, "tone8.wav");
            result.Add(ToneType.Dtmf9, "tone9.wav");
            // Pound maps to tone11 and star to tone10, the reverse of their order in ToneType.
            result.Add(ToneType.DtmfPound, "tone11.wav");
            result.Add(ToneType.DtmfStar, "tone10.wav");
            result.Add(ToneType.Beeptone, "beeptone.wav");
            return result;
        }

        public ToneRegion CurrentRegion
        {
            get { return currentRegion; }
        }

        public void SetCountry(string countryName)
        {
            try
            {
                // Parsing ignores case, so "germany" selects Germany. An unknown name, an empty
                // string or null throws ArgumentException (or its subclass ArgumentNullException)
                // and falls back to NorthAmerica.
                currentRegion = (ToneRegion) Enum.Parse(typeof (ToneRegion), countryName, true);
            }
            catch (ArgumentException)
            {
                currentRegion = ToneRegion.NorthAmerica;
            }
        }

        public string GetTone(ToneType type)
        {
            Dictionary<ToneType, string> tones;
            toneMap.TryGetValue(currentRegion, out tones);

            string path = string.Empty;

            // The override applies only to Offering, only when the user has not kept the default
            // ringtone, and only if that file exists; its path is returned as stored, not combined
            // with the tones directory.
            if (type == ToneType.Offering && !ApplicationSettings.Default.IsDefaultSoundRingtone &&
                File.Exists(ApplicationSettings.Default.SoundRingtone))
            {
                path = ApplicationSettings.Default.SoundRingtone;
            }

            // Reached for every other tone, and for Offering when the custom ringtone is not used.
            if (string.IsNullOrEmpty(path))
            {
                // If the type were absent, TryGetValue leaves path null and null is returned,
                // since the combine step is skipped.
                tones.TryGetValue(type, out path);

                if (!string.IsNullOrEmpty(path))
                {
                    // For example, with the region set to Germany, BusyTone yields the tones
                    // directory combined with "ger_b.wav".
                    path = Path.Combine(ApplicationSettings.Default.TonesDirectory, path);
                }
            }

            return path;
        }

        /// <summary>
        /// Same lookup as GetTone without the custom ringtone check, so Offering always resolves to
        /// the region table's file.
        /// </summary>
        public string GetDefaultTone(ToneType type)
        {
            Dictionary<ToneType, string> tones;
            toneMap.TryGetValue(currentRegion, out tones);

            string path = string.Empty;
            tones.TryGetValue(type, out path);

            if (!string.IsNullOrEmpty(path))
            {
                path = Path.Combine(ApplicationSettings.Default.TonesDirectory, path);
            }

            return path;
        }        
    }
}
