/*
 * Collects the constants the plugin shares: the menu command address, window titles for the two
 * message channels, registry names for the menu text, XML wrapper pieces, and the table-qualified
 * field names the framework resolves into descriptors. PCommand holds the message ids.
 */
namespace EvnoLia {
    class PConstants {

        public const string ExportURN = "act-ui://com.act/application/menu/tools/export";

        /// <summary>
        /// Caption of this plugin's own hidden window; OutboundChannelName is the title of the
        /// window that messages are sent to.
        /// </summary>
        public const string InboundChannelName = "7596EBDF-4C59-4e37-8387-6862A16D0B31";

        public const string MenuSubKey = @"SOFTWARE\SyriFen Software\EvnoLia";

        public const string MenuTextKey = "MenuText";
        
        public const string MenuToolTipKey = "ToolTipText";
        
        public const string DefaultMenuText = "Export Contacts...";

        public const string ConnectedMenus = "Connected Menus";

        /// <summary>
        /// Joined with a bool, which prints as True or False, these give &lt;contacts
        /// update='True'&gt; before the contact fragments and &lt;/contacts&gt; after them.
        /// </summary>
        public const string XMLPrologueStart = "<contacts update='";

        public const string XMLPrologueEnd = "'>";

        public const string XMLEpilogue = "</contacts>";

        public const string OutboundChannelName = "AA465D73-32A9-4af8-BF99-D4EE42F1E60A";

        public const string USER32DLL = "user32.dll";
    
        public const string FullTrust = "FullTrust";

        /// <summary>
        /// EntityChanged switches on these same texts as literals, so renaming a field constant
        /// needs the matching case changed too.
        /// </summary>
        public const string BUSINESS_PHONE =
           "TBL_CONTACT.BUSINESS_PHONE";

        public const string FAX_PHONE =
            "TBL_CONTACT.FAX_PHONE";

        public const string MOBILE_PHONE =
            "TBL_CONTACT.MOBILE_PHONE";

        public const string BUSINESS_EMAIL =
            "TBL_CONTACT.BUSINESS_EMAIL";

        public const string FIRSTNAME =
            "TBL_CONTACT.FIRSTNAME";

        public const string LASTNAME =
            "TBL_CONTACT.LASTNAME";

        public const string TOLLFREE_PHONE =
           "TBL_COMPANY.TOLL-FREE_PHONE";

        public const string COMPANYNAME =
         "TBL_CONTACT.COMPANYNAME";

        public const string COMPANY_NAME =
         "TBL_COMPANY.NAME";

        public const string COMPANY_FAX =
         "TBL_COMPANY.FAX_PHONE";

        public const string COMPANY_PHONE =
         "TBL_COMPANY.BUSINESS_PHONE";

        public const string MIDDLE_NAME =
           "TBL_CONTACT.MIDDLENAME";

        public const string XMLMessage = @"<contact>
            <firstname>{0}</firstname>
            <middlename>{1}</middlename>
            <lastname>{2}</lastname>
            <phone>{3}</phone>
            <fax>{4}</fax>
            <mobilephone>{5}</mobilephone>
            <email>{6}</email>
            <id>{7}</id>
            <tollfreephone>{8}</tollfreephone>
            <companyname>{9}</companyname>
         </contact>";

    }

    class PCommand {

        /// <summary>
        /// ExportContactList and ViewChanged are sent; ExportContact and ExportActivity identify
        /// incoming requests. Because the two directions are separate, the equal numbers do not
        /// clash.
        /// </summary>
        public const int ExportContactList = 0;

        public const int ViewChanged = 1;

        public const int ExportContact = 0;

        public const int ExportActivity = 1;

    }
}
