namespace SyriFen.Search.Engine
{
  /// <summary>
  ///     The kind of a document in an index. File types run from File_DOC to File_Ext25 in the
  ///     order of the file system source's extension list, then File_DOCX and File_XLSX.
  /// </summary>
  public enum DocumentType : uint
  {
    Unknown = 0,
    Outlook_Message = 100,
    Outlook_Contact = 101,
    Outlook_Appointment = 102,
    Outlook_Note = 103,
    Outlook_Task = 104,
    Outlook_Log = 105,
    Outlook_Unsupported = 106,
    File_DOC = 200,
    File_Ext25 = 225,
    File_DOCX = 226,
    File_XLSX = 227,
    File_Unsupported = 299
  }
}
