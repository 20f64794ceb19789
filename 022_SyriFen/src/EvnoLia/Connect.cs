/*
 * Defines constants for exporting contacts as XML and an event-args type for byte messages
 * received over inter-process channels. An export document is built as XMLPrologueStart, an update
 * value, XMLPrologueEnd, one XMLMessage block per contact, then XMLEpilogue. The contact field
 * constants name table-qualified columns, and the other constants give channel names, a menu URN,
 * the key path and value names for menu text and tooltip, and the default menu text.
 */
using System;

namespace EvnoLia
{
    internal class PConstants
    {
        public const string ExportURN = "act-ui://com.act/application/menu/tools/export";

        public const string InboundChannelName = "7596EBDF-4C59-4e37-8387-6862A16D0B31";

        public const string MenuSubKey = @"SOFTWARE\SyriFen Software\EvnoLia";
        public const string MenuTextKey = "MenuText";
        public const string MenuToolTipKey = "ToolTipText";
        public const string DefaultMenuText = "Export Contacts...";
        public const string ConnectedMenus = "Connected Menus";

        /// <summary>
        /// Ends inside the opening quote of the update attribute, so whatever value is written next
        /// must be followed by XMLPrologueEnd to close both the quote and the tag.
        /// </summary>
        public const string XMLPrologueStart = @"<contacts update='";
        public const string XMLPrologueEnd = @"'>";

        public const string XMLEpilogue = @"</contacts>";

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
        /// Composite format string with eleven placeholders, {0} through {10}, so string.Format
        /// needs eleven arguments in the element order shown, from first name to the last-modified
        /// value.
        /// </summary>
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
            <lastmodified>{10}</lastmodified>
         </contact>";
    }
    internal class IPCMessageEventArgs : EventArgs
    {
        private byte[] message;
        private int messageID;

        /// <summary>
        /// Stores the caller's array reference itself, so later changes to the array's contents
        /// show through MessageData.
        /// </summary>
        public IPCMessageEventArgs(int messageID, ref byte[] msg)
        {
            this.messageID = messageID;
            message = msg;
        }

        public byte[] MessageData
        {
            get { return message; }
        }
        public int MessageID
        {
            get { return messageID; }
        }
    }
}
