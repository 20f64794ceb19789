/*
 * Describes the button layout of each supported 53xx phone model and turns a model name into that
 * layout. A name string is first mapped to a Model53xx value by substring search. GetPhoneModel
 * then builds the matching PhoneModel once from a fixed table and stores it in a static dictionary
 * for reuse. The layout properties feed GetTotalButtonCount, and GetModelNumber gives the
 * four-digit number back from the enum name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elderix.Phone.Programming.Chameleon
{
    public class PhoneModel
    {
        public enum Model53xx
        {
            Unknown     = 0,
            Model5312   = 1,
            Model5320   = 2,
            Model5324   = 3,
            Model5330   = 4,
            Model5340   = 5,
            Model5360   = 6,
        }

        public Model53xx Model { get; set; }
        public bool IsColorDisplay { get; set; }
        public int PageCount { get; set; }
        public int KeysPerColumn { get; set; }
        public int ColumnsPerPage { get; set; }
        public int TextLinesPerButton { get; set; }
        public bool HasHomeButton { get; set; }
        public bool HasPageButtons { get; set; }
        public int ReadOnlyRows { get; set; }

        /// <summary>
        /// Multiplies pages by columns by keys per column. For the 5340 entry below, 3 × 2 × 8
        /// gives 48; for Unknown the result is 0 because keysPerColumn is 0.
        /// </summary>
        public int GetTotalButtonCount()
        {
            return PageCount * ColumnsPerPage * KeysPerColumn;
        }

        public string GetModelNumber()
        {
            if (Model == Model53xx.Unknown)
                return "";

            string s = Model.ToString();

            // Every enum name other than Unknown is "Model" followed by four digits, so dropping
            // the first five characters turns Model5330 into "5330".
            if (s.Length >= 5)
                return s.Substring( 5 );

            return s;
        }

        /// <summary>
        /// The parameter order differs from the property order: readOnlyRows comes before
        /// textLinesPerButton, and the positional table in GetPhoneModel depends on that order.
        /// </summary>
        public PhoneModel( Model53xx model
                             , bool isColorDisplay
                             , int pageCount
                             , int keysPerColumn
                             , int columnsPerPage
                             , int readOnlyRows
                             , int textLinesPerButton
                             , bool hasHomeButton
                             , bool hasPageButtons )
        {
            Model = model;
            IsColorDisplay = isColorDisplay;
            PageCount = pageCount;
            KeysPerColumn = keysPerColumn;
            ColumnsPerPage = columnsPerPage;
            TextLinesPerButton = textLinesPerButton;
            HasHomeButton = hasHomeButton;
            HasPageButtons = hasPageButtons;
            ReadOnlyRows = readOnlyRows;
        }

        /// <summary>
        /// Filled lazily, with each model mapped to one shared instance, so setting a property on a
        /// returned PhoneModel changes it for every later caller.
        /// </summary>
        private static Dictionary<Model53xx, PhoneModel> modelMap = new Dictionary<Model53xx, PhoneModel>();

        /// <summary>
        /// Matches by substring, so any name that contains the digits works, such as "Elderix 5330
        /// IP". The first match in the listed order wins.
        /// </summary>
        public static Model53xx GetPhoneModel53xx( string modelName )
        {
            // Null, empty and unmatched names all yield Unknown, which still has a cached layout.
            if (string.IsNullOrEmpty( modelName ))
                return Model53xx.Unknown;

            if (modelName.Contains( "5312" ))
                return Model53xx.Model5312;

            if (modelName.Contains( "5320" ))
                return Model53xx.Model5320;

            if (modelName.Contains( "5324" ))
                return Model53xx.Model5324;

            if (modelName.Contains( "5330" ))
                return Model53xx.Model5330;

            if (modelName.Contains( "5340" ))
                return Model53xx.Model5340;

            if (modelName.Contains( "5360" ))
                return Model53xx.Model5360;

            return Model53xx.Unknown;
        }

        public static PhoneModel GetPhoneModel( string modelName )
        {
            return GetPhoneModel( GetPhoneModel53xx( modelName ) );
        }

        public static PhoneModel GetPhoneModel( Model53xx model )
        {
            // Only the branch equal to the model runs. A value outside the declared members adds
            // no entry, so the lookup below throws KeyNotFoundException.
            if ( ! modelMap.ContainsKey( model ) )
            {
                if ( model == Model53xx.Model5312 )
                    modelMap[model] = new PhoneModel( model, false, 1, 12, 1, 0, 0, false, false );
                if ( model == Model53xx.Model5320 )
                    modelMap[model] = new PhoneModel( model, false, 2, 8, 1, 3, 2, false, true );
                if ( model == Model53xx.Model5324 )
                    modelMap[model] = new PhoneModel( model, false, 1, 12, 2, 0, 0, false, false );
                if ( model == Model53xx.Model5330 )
                    modelMap[model] = new PhoneModel( model, false, 3, 8, 1, 3, 2, false, true );
                // For example, the 5340 gets three pages of two eight-key columns, three read-only
                // rows, two text lines per button, and both home and page buttons.
                if ( model == Model53xx.Model5340 )
                    modelMap[model] = new PhoneModel( model, false, 3, 8, 2, 3, 2, true, true );
                if ( model == Model53xx.Model5360 )
                    modelMap[model] = new PhoneModel( model, true, 3, 8, 2, 3, 2, false, true );
                if ( model == Model53xx.Unknown )
                    modelMap[model] = new PhoneModel( model, false, 1, 0, 1, 0, 0, false, false );
            }

            return modelMap[model];
        }
    }
}
