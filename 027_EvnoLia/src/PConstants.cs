/*
 * Collects the shared string constants: the menu command path, the registry location and value
 * names for menu text, two channel names, the XML wrapper pieces and the table-qualified field
 * names. The field-name strings are the same ones Contact and Company pass to their descriptor
 * lookups and that EntityChanged switches on. A rename must therefore be made everywhere at once,
 * or changes to that field stop being detected.
 */
namespace EvnoLia
{
    class PConstants
    {
        public const string ExportURN = "act-ui://com.act/application/menu/tools/export";
        /// <summary>
        /// Given to the channel the plug-in receives messages on; OutboundChannelName is the
        /// destination name passed with each send.
        /// </summary>
        public const string InboundChannelName = "7596EBDF-4C59-4e37-8387-6862A16D0B31";
        /// <summary>
        /// Opened under HKEY_LOCAL_MACHINE; if the key or a value is missing, DefaultMenuText is
        /// used for both the menu text and the tooltip.
        /// </summary>
        public const string MenuSubKey = @"SOFTWARE\SyriFen Software\EvnoLia";
        public const string MenuTextKey = "MenuText";
        public const string MenuToolTipKey = "ToolTipText";
        public const string DefaultMenuText = "Export Contacts...";
        public const string ConnectedMenus = "Connected Menus";
        /// <summary>
        /// The sending code builds the same opening by concatenating a bool, which gives
        /// update='True' or update='False'.
        /// </summary>
        public const string XMLPrologueStart = "<contacts update='";
        public const string XMLPrologueEnd = "'>";
        public const string XMLEpilogue = "</contacts>";
        public const string OutboundChannelName = "AA465D73-32A9-4af8-BF99-D4EE42F1E60A";
        public const string USER32DLL = "user32.dll";
        public const string FullTrust = "FullTrust";
        public const string BUSINESS_PHONE = "TBL_CONTACT.BUSINESS_PHONE";
        public const string FAX_PHONE = "TBL_CONTACT.FAX_PHONE";
        public const string MOBILE_PHONE = "TBL_CONTACT.MOBILE_PHONE";
        public const string BUSINESS_EMAIL = "TBL_CONTACT.BUSINESS_EMAIL";
        public const string FIRSTNAME = "TBL_CONTACT.FIRSTNAME";
        public const string LASTNAME = "TBL_CONTACT.LASTNAME";
        public const string TOLLFREE_PHONE = "TBL_COMPANY.TOLL-FREE_PHONE";
        public const string COMPANYNAME = "TBL_CONTACT.COMPANYNAME";
        public const string COMPANY_NAME = "TBL_COMPANY.NAME";
        public const string COMPANY_FAX = "TBL_COMPANY.FAX_PHONE";
        public const string COMPANY_PHONE = "TBL_COMPANY.BUSINESS_PHONE";
        public const string MIDDLE_NAME = "TBL_CONTACT.MIDDLENAME";

        /// <summary>
        /// Same layout and placeholder order, {0} to {10}, as the template in BaseEntity.ToXML.
        /// </summary>
        public const string XMLMessage = "<contact>\r\n"+
            "            <firstname>{0}</firstname>\r\n"+
            "            <middlename>{1}</middlename>\r\n"+
            "            <lastname>{2}</lastname>\r\n"+
            "            <phone>{3}</phone>\r\n"+
            "            <fax>{4}</fax>\r\n"+
            "            <mobilephone>{5}</mobilephone>\r\n"+
            "            <email>{6}</email>\r\n"+
            "            <id>{7}</id>\r\n"+
            "            <tollfreephone>{8}</tollfreephone>\r\n"+
            "            <companyname>{9}</companyname>\r\n"+
            "            <lastmodified>{10}</lastmodified>\r\n"+
            "         </contact>";
    }
}
