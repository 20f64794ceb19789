using System;
using System.Collections;

namespace SyriFen.Search.Engine
{
  /// <summary>
  ///     A source of documents to index, and the way back from an indexed name to the document.
  /// </summary>
  public interface IDataSource
  {
    string DocName { get; }
    string DocDisplayName { get; }
    DateTime DocModifiedDate { get; }
    DateTime DocCreatedDate { get; }
    string DocText { get; }
    /// <summary>Records of a field name, a NUL, the value and a NUL; a second NUL ends the list.</summary>
    string DocFields { get; }
    /// <summary>0 while a document is current, otherwise no more documents.</summary>
    int GetNextDoc();
    int Rewind();
    object GetDocumentFromID(string docName, string info);
    object AssociateDocumentToItem(object doc, object item, int score);
    bool Init(string[] folders);
    bool InitSTA(string[] folders);
    void Close();
    /// <summary>False when the source must be walked on a single-threaded apartment thread.</summary>
    bool AllowConcurrentAccess { get; }
  }

  public interface IDataSourceFactory
  {
    IDataSource CreateDataSource(object dataSourceParameters);
  }

  public interface IDataSourceParameters
  {
    string DataSourceTypeID { get; }
    object Parameters { get; }
    string[] Passwords { get; set; }
  }

  public interface IDocument
  {
    string Path { get; set; }
    string Location { get; set; }
    string Name { get; set; }
    string ID { get; }
    DocumentType DocumentType { get; set; }
    DateTime Date { get; set; }
    bool CanDisplay { get; set; }
  }

  public interface ISearchFilter
  {
    uint[] InclusionRules { get; }
    /// <summary>Lucene query syntax: quoted words and phrases, any of which may match.</summary>
    string SearchString { get; }
    bool Ascending { get; }
    bool IsInternalNumber { get; }
    /// <summary>True: each hit is handed to the data source's AssociateDocumentToItem with SearchItem.</summary>
    bool AssociateResults { get; }
    object SearchItem { get; }
    SearchType SearchType { get; }
  }

  public interface ISearchResults
  {
    object[] Items { get; }
    Exception Exception { get; }
    SearchCompletionCode CompletionCode { get; }
    string SearchJobID { get; }
  }

  public interface IIndexParameters
  {
    string IndexPath { get; }
    string DataSourceTypeID { get; }
    IDataSourceParameters DataSourceParameters { get; }
    string[] Folders { get; }
    /// <summary>File extensions to index from the folders; null when the data source gives the documents.</summary>
    string[] Extensions { get; }
  }

  public delegate void SearchCompleteHandler(ISearchResults results);

  /// <summary>Gives the words worth indexing; null indexes every word.</summary>
  public delegate ArrayList BuildKeywords();

  public delegate void IndexingCompleteEventHandler(object sender, IndexingCompleteEventArgs args);

  public delegate void IndexingProgressEventHandler(object sender, IndexingProgressEventArgs args);

  public enum IndexingCompletionCode
  {
    Success = 1,
    Aborted = 2,
    Error = 3
  }

  public class IndexParameters : IIndexParameters
  {
    public IndexParameters(string indexPath, string dataSourceTypeID, IDataSourceParameters dataSourceParameters, string[] folders, string[] extensions)
    {
      IndexPath = indexPath;
      DataSourceTypeID = dataSourceTypeID;
      DataSourceParameters = dataSourceParameters;
      Folders = folders;
      Extensions = extensions;
    }

    public string IndexPath { get; private set; }
    public string DataSourceTypeID { get; private set; }
    public IDataSourceParameters DataSourceParameters { get; private set; }
    public string[] Folders { get; private set; }
    public string[] Extensions { get; private set; }
  }

  public class IndexingCompleteEventArgs : EventArgs
  {
    public IndexingCompleteEventArgs(IndexingCompletionCode completionCode, string[] indexNames, Exception exception)
    {
      CompletionCode = completionCode;
      IndexNames = indexNames;
      Exception = exception;
    }

    public IndexingCompletionCode CompletionCode { get; private set; }
    /// <summary>The data source type ids of the indexes that were built.</summary>
    public string[] IndexNames { get; private set; }
    public Exception Exception { get; private set; }
  }

  public class IndexingProgressEventArgs : EventArgs
  {
    public IndexingProgressEventArgs(string documentName, int documentsIndexed)
    {
      DocumentName = documentName;
      DocumentsIndexed = documentsIndexed;
    }

    public string DocumentName { get; private set; }
    public int DocumentsIndexed { get; private set; }
  }
}
