/*
 * Turns a phone model name into one of a fixed set of enum values by substring matching, then
 * returns a layout description for that model: page count, columns, keys per column, read-only
 * rows, text lines per button, home and page buttons, and colour display. Layouts are built on
 * first request and cached in a static dictionary, so every caller asking for the same model gets
 * the same instance. Because all properties have public setters, a change made to a returned
 * object is seen by every later lookup of that model.
 */
using System.Collections.Generic;

namespace Elderix.SettingsUpgrader.PhoneService {
    public class PhoneModel {
        /// <summary>
        /// Filled lazily by GetPhoneModel, which adds at most one entry per enum value the first
        /// time that value is requested.
        /// </summary>
        private static Dictionary<Model53xx, PhoneModel> modelMap = new Dictionary<Model53xx, PhoneModel>();

        public enum Model53xx {
            Unknown = 0,
            Model5312 = 1,
            Model5320 = 2,
            Model5324 = 3,
            Model5330 = 4,
            Model5340 = 5,
            Model5360 = 6
        }
        public PhoneModel.Model53xx Model { get; set; }

        public bool IsColorDisplay { get; set; }
		public int PageCount { get; set; }
		public int KeysPerColumn { get; set; }
		public int ColumnsPerPage { get; set; }
		public int TextLinesPerButton { get; set; }

		public bool HasHomeButton { get; set; }
		public bool HasPageButtons { get; set; }

        public int ReadOnlyRows { get; set; }

        /// <summary>
        /// Read-only rows are not subtracted. For example, Model5340 gives 3 pages × 2 columns × 8
        /// keys = 48, and Unknown gives 1 × 1 × 0 = 0.
        /// </summary>
        public int GetTotalButtonCount() {
            return PageCount * ColumnsPerPage * KeysPerColumn;
        }

        public string GetModelNumber() {
            if (Model == Model53xx.Unknown) {
                return "";
            }
            // The enum name has the form "Model5330", so dropping the first five characters leaves
            // "5330". The early return for Unknown keeps "Unknown" from becoming "wn".
            string model = Model.ToString();

            // An undefined enum value prints as its number, such as "7", which is shorter than
            // five characters and is returned unchanged.
            if (model.Length >= 5) {
                model = model.Substring(5);
            }
            return model;
        }

        public PhoneModel(Model53xx model, bool isColorDisplay, int pageCount, int keysPerColumn, int columnsPerPage, int readOnlyRows, int textLinesPerButton, bool hasHomeButton, bool hasPageButtons) {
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
        /// The checks run in order and the first match wins. "IP 5330 phone" gives Model5330, and a
        /// name containing both "5320" and "5360" gives Model5320. Null, empty or unmatched names
        /// give Unknown.
        /// </summary>
        public static Model53xx GetPhoneModel53xx(string modelName) {
            if (string.IsNullOrEmpty(modelName)) { 
                return Model53xx.Unknown;
            }
            else if (modelName.Contains("5312")) {
                return Model53xx.Model5312;
            }
            else if (modelName.Contains("5320")) {
                return Model53xx.Model5320;
            }
            else if (modelName.Contains("5324")) {
                return Model53xx.Model5324;
            }
            else if (modelName.Contains("5330")) {
                return Model53xx.Model5330;
            }
            else if (modelName.Contains("5340")) {
                return Model53xx.Model5340;
            }
            else if (modelName.Contains("5360")) {
                return Model53xx.Model5360;
            }
            else {
                return Model53xx.Unknown;
            }
        }

        public static PhoneModel GetPhoneModel(string modelName) {
            return GetPhoneModel(GetPhoneModel53xx(modelName));
        }

        /// <summary>
        /// The constructor arguments are in the order model, colour, pages, keys per column,
        /// columns per page, read-only rows, text lines, home button, page buttons. Read-only rows
        /// come before text lines, which differs from the property order.
        /// </summary>
        public static PhoneModel GetPhoneModel(PhoneModel.Model53xx model) {
            if (!modelMap.ContainsKey(model)) {
                switch (model) {
                    case Model53xx.Model5312:
                        modelMap[model] = new PhoneModel(model, false, 1, 12, 1, 0, 0, false, false);
                        break;
                    case Model53xx.Model5320:
                        modelMap[model] = new PhoneModel(model, false, 1, 8, 1, 3, 2, false, true);							
                        break;
                    case Model53xx.Model5324:
                        modelMap[model] = new PhoneModel(model, false, 1, 12, 2, 0, 0, false, false);							
                        break;
                    case Model53xx.Model5330:
                        modelMap[model] = new PhoneModel(model, false, 3, 8, 1, 3, 2, false, true);							
                        break;
                    case Model53xx.Model5340:
                        modelMap[model] = new PhoneModel(model, false, 3, 8, 2, 3, 2, true, true);							
                        break;
                    case Model53xx.Model5360:
                        // Model5360 matches Model5340 except that it has a colour display and no
                        // home button.
                        modelMap[model] = new PhoneModel(model, true, 3, 8, 2, 3, 2, false, true);							
                        break;
                    case Model53xx.Unknown:
                        //no customizable rows
                        modelMap[model] = new PhoneModel(model, false, 1, 0, 1, 0, 0, false, false);
                        break;
                }
            }
            // An enum value not covered by the switch gets no entry, so this indexer throws
            // KeyNotFoundException.
            return modelMap[model];
        }
    }
}
