/*
 * Builds Lucene.Net indexes and searches them, each job on its own STA background thread.
 * Documents come either from files in folders or from a registered data source. Index starts
 * RunIndex, which pulls documents lazily from Documents, analyzes them with KeywordAnalyzer and
 * writes one index per parameter set. Search starts RunSearch, which parses the query with the
 * same analyzer, maps each hit back through a data source and hands the sorted results to the
 * handler. Only one indexing job runs at a time, stopped through the volatile cancelIndexing flag.
 * Searches may overlap; each has a flag in searchCancels that lives from Search until its results
 * are delivered.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Core;
using Lucene.Net.Analysis.Miscellaneous;
using Lucene.Net.Analysis.TokenAttributes;
using Lucene.Net.Analysis.Util;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.QueryParsers.Classic;
using Lucene.Net.Search;
using Lucene.Net.Util;
using LuceneDirectory = Lucene.Net.Store.Directory;
using FSDirectory = Lucene.Net.Store.FSDirectory;

namespace SyriFen.Search.Engine
{
  /// <summary>
  ///     The managed face of the search engine. Indexing and searching run on their own threads
  ///     over Lucene.Net indexes kept in the folders the index parameters name.
  /// </summary>
  public class DtsSearchEngine
  {
    /// <summary>
    /// The name is indexed as one untouched token and stored, so a hit can be mapped back to its
    /// document.
    /// </summary>
    private const string NameField = "name";
    private const string InfoField = "info";
    /// <summary>
    /// Holds the searchable text; it is indexed but not stored.
    /// </summary>
    private const string TextField = "text";
    /// <summary>A folder given with this suffix is indexed with its subfolders.</summary>
    private const string RecursiveDirective = "<+>";
    /// <summary>
    /// Passed to every Lucene component that asks for a version.
    /// </summary>
    private static readonly LuceneVersion Version = LuceneVersion.LUCENE_48;

    /// <summary>
    /// Keyed by DataSourceTypeID and locked on itself, because index and search threads read it
    /// while the caller registers. Registering an id again replaces its factory.
    /// </summary>
    private readonly Dictionary<string, IDataSourceFactory> factories = new Dictionary<string, IDataSourceFactory>();
    /// <summary>
    /// Job id to cancel flag. Search adds the entry and RunSearch removes it, so cancelling a
    /// finished or unknown job does nothing.
    /// </summary>
    private readonly Dictionary<string, bool> searchCancels = new Dictionary<string, bool>();
    private Thread indexThread;
    /// <summary>
    /// Volatile, so the index thread sees a cancel set from another thread.
    /// </summary>
    private volatile bool cancelIndexing;

    public event IndexingCompleteEventHandler IndexingComplete;
    public event IndexingProgressEventHandler IndexingProgress;

    /// <summary>Called first on every search thread.</summary>
    public ThreadStart InitSearchThreadCallBack { get; set; }

    public void Init()
    {
      cancelIndexing = false;
    }

    public void Shutdown()
    {
      // Blocks until the indexing thread has ended, but only flags searches; it doesn't wait for
      // them.
      CancelIndexing();
      lock (searchCancels)
      {
        // The keys are copied first so that assigning through the indexer doesn't disturb the
        // enumeration.
        foreach (string job in searchCancels.Keys.ToList())
          searchCancels[job] = true;
      }
    }

    public void RegisterDataSourceFactory(string dataSourceTypeID, IDataSourceFactory factory)
    {
      lock (factories) factories[dataSourceTypeID] = factory;
    }

    public void UnregisterDataSourceFactory(string dataSourceTypeID)
    {
      lock (factories) factories.Remove(dataSourceTypeID);
    }

    public bool IndexingInProgress()
    {
      // The field is read once, so the null check and IsAlive see the same thread; a finished
      // thread reports false.
      Thread t = indexThread;
      return t != null && t.IsAlive;
    }

    public void CancelIndexing()
    {
      Thread t = indexThread;
      if (t == null) return;
      cancelIndexing = true;
      // Returns only after RunIndex has raised IndexingComplete. The flag stays set until the next
      // Index or Init.
      t.Join();
    }

    public void CancelSearching(string jobId)
    {
      lock (searchCancels)
      {
        if (searchCancels.ContainsKey(jobId)) searchCancels[jobId] = true;
      }
    }

    /// <summary>
    ///     Rebuilds the index of each parameter set on a background thread and raises
    ///     IndexingComplete when all are done. Returns the job id.
    /// </summary>
    public string Index(IIndexParameters[] parameters, BuildKeywords buildKeywords)
    {
      // Only one indexing job may run; a second call while the thread is alive throws.
      if (IndexingInProgress()) throw new InvalidOperationException("Indexing in progress");
      string jobId = Guid.NewGuid().ToString();
      // Cleared before the thread starts, so a cancel left over from an earlier job doesn't stop
      // this one.
      cancelIndexing = false;
      indexThread = new Thread(() => RunIndex(parameters, buildKeywords)) { IsBackground = true, Name = "Index " + jobId };
      // Must be set before Start. It lets sources that aren't concurrent be walked through InitSTA
      // on this thread.
      indexThread.SetApartmentState(ApartmentState.STA);
      indexThread.Start();
      return jobId;
    }

    /// <summary>
    ///     Searches the indexes of the parameter sets on a background thread and hands the results
    ///     to the handler. Returns the job id that the results carry.
    /// </summary>
    public string Search(IIndexParameters[] parameters, ISearchFilter filter, SearchCompleteHandler handler)
    {
      string jobId = Guid.NewGuid().ToString();
      // The flag exists before the thread starts, so CancelSearching works as soon as the id is
      // returned.
      lock (searchCancels) searchCancels[jobId] = false;
      var thread = new Thread(() => RunSearch(jobId, parameters, filter, handler)) { IsBackground = true, Name = "Search " + jobId };
      thread.SetApartmentState(ApartmentState.STA);
      thread.Start();
      return jobId;
    }

    private IDataSource CreateDataSource(IIndexParameters p)
    {
      IDataSourceFactory factory;
      lock (factories) factories.TryGetValue(p.DataSourceTypeID, out factory);
      if (factory == null) throw new InvalidOperationException("No data source factory for " + p.DataSourceTypeID);
      // The factory is called outside the lock.
      return factory.CreateDataSource(p.DataSourceParameters);
    }

    private void RunIndex(IIndexParameters[] parameters, BuildKeywords buildKeywords)
    {
      var names = new List<string>();
      IndexingCompletionCode code = IndexingCompletionCode.Success;
      Exception error = null;
      try
      {
        ArrayList keywords = buildKeywords != null ? buildKeywords() : null;
        // With no keyword list the analyzer keeps every word. Comparison ignores case.
        CharArraySet keep = keywords == null ? null : new CharArraySet(Version, keywords.Cast<string>().ToList(), true);
        foreach (IIndexParameters p in parameters.Where(p => p != null))
        {
          if (cancelIndexing) break;
          System.IO.Directory.CreateDirectory(p.IndexPath);
          using (LuceneDirectory dir = FSDirectory.Open(p.IndexPath))
          using (var writer = new IndexWriter(dir, new IndexWriterConfig(Version, new KeywordAnalyzer(keep)) { OpenMode = OpenMode.CREATE }))
          {
            int count = 0;
            foreach (Document doc in Documents(p))
            {
              if (cancelIndexing) break;
              writer.AddDocument(doc);
              // The count restarts at 1 for each parameter set, and the event is raised on the
              // index thread.
              IndexingProgress?.Invoke(this, new IndexingProgressEventArgs(doc.Get(NameField), ++count));
            }
            // Leaving the foreach, even by break, disposes the enumerator, so the data source is
            // already closed here.
            if (cancelIndexing) writer.Rollback();
            else writer.Commit();
          }
          // Only indexes that were committed are reported.
          if (!cancelIndexing) names.Add(p.DataSourceTypeID);
        }
        if (cancelIndexing) code = IndexingCompletionCode.Aborted;
      }
      catch (Exception e)
      {
        code = IndexingCompletionCode.Error;
        error = e;
      }
      // Raised on the index thread in every case, including errors.
      IndexingComplete?.Invoke(this, new IndexingCompleteEventArgs(code, names.ToArray(), error));
    }

    /// <summary>
    ///     The files of the folders with the given extensions, or, without extensions, the
    ///     documents the data source walks.
    /// </summary>
    private IEnumerable<Document> Documents(IIndexParameters p)
    {
      string[] folders = p.Folders ?? new string[0];
      if (p.Extensions != null)
      {
        // Extensions are listed without the dot and matched ignoring case: "txt" matches "a.TXT",
        // whose extension ".TXT" is trimmed to "TXT".
        var extensions = new HashSet<string>(p.Extensions, StringComparer.OrdinalIgnoreCase);
        foreach (string folder in folders)
        {
          // Example: "C:\Docs<+>" gives the path "C:\Docs" searched with all subfolders, while
          // "C:\Docs" alone searches only its top folder.
          bool recursive = folder.EndsWith(RecursiveDirective);
          string path = recursive ? folder.Substring(0, folder.Length - RecursiveDirective.Length) : folder;
          // A missing folder is skipped without error.
          if (!System.IO.Directory.Exists(path)) continue;
          foreach (string file in System.IO.Directory.EnumerateFiles(path, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
          {
            if (extensions.Contains(Path.GetExtension(file).TrimStart('.')))
              yield return NewDocument(file, null, File.ReadAllText(file));
          }
        }
        yield break;
      }

      IDataSource source = CreateDataSource(p);
      // If Init returns false, no documents are produced and an empty index is committed.
      bool initialized = source.AllowConcurrentAccess ? source.Init(folders) : source.InitSTA(folders);
      if (!initialized) yield break;
      try
      {
        source.Rewind();
        while (source.GetNextDoc() == 0)
        {
          var fields = ParseFields(source.DocFields);
          string info;
          fields.TryGetValue("Info", out info);
          // Every field value, Info included, is appended to the searchable text. Info is stored
          // separately for GetDocumentFromID.
          Document doc = NewDocument(source.DocName, info, source.DocText + " " + string.Join(" ", fields.Values));
          foreach (var field in fields.Where(f => f.Key != "Info"))
            doc.Add(new TextField(field.Key, field.Value, Field.Store.YES));
          yield return doc;
        }
      }
      finally
      {
        // Runs when the walk ends or when the consumer disposes the enumerator early.
        source.Close();
      }
    }

    private static Document NewDocument(string name, string info, string text)
    {
      var doc = new Document { new StringField(NameField, name ?? "", Field.Store.YES), new TextField(TextField, text ?? "", Field.Store.NO) };
      if (info != null) doc.Add(new StoredField(InfoField, info));
      return doc;
    }

    private static Dictionary<string, string> ParseFields(string docFields)
    {
      var fields = new Dictionary<string, string>();
      string[] parts = (docFields ?? "").Split('\0');
      // Example: "a\0b\0c\0d\0\0" splits into a, b, c, d, "", "", giving a=b and c=d; the empty
      // name at index 4 stops the loop. A name with no value is dropped, and a repeated name keeps
      // its last value.
      for (int i = 0; i + 1 < parts.Length && parts[i].Length > 0; i += 2)
        fields[parts[i]] = parts[i + 1];
      return fields;
    }

    private void RunSearch(string jobId, IIndexParameters[] parameters, ISearchFilter filter, SearchCompleteHandler handler)
    {
      InitSearchThreadCallBack?.Invoke();
      var results = new SearchResults { SearchJobID = jobId, CompletionCode = SearchCompletionCode.OK };
      var found = new List<KeyValuePair<float, object>>();
      try
      {
        foreach (IIndexParameters p in parameters.Where(p => p != null))
        {
          if (!System.IO.Directory.Exists(p.IndexPath)) continue;
          using (LuceneDirectory dir = FSDirectory.Open(p.IndexPath))
          {
            if (!DirectoryReader.IndexExists(dir)) continue;
            using (DirectoryReader reader = DirectoryReader.Open(dir))
            {
              var searcher = new IndexSearcher(reader);
              // The query goes through the analyzer without a keyword list, so its words are
              // lower-cased and split at hyphens as the index was. A leading wildcard such as
              // "*son" is allowed. A parse error ends the job with Error.
              Query query = new QueryParser(Version, TextField, new KeywordAnalyzer(null)) { AllowLeadingWildcard = true }.Parse(filter.SearchString);
              // Asks for as many hits as the index has documents, so every match is returned. The
              // count must be at least 1, even for an empty index.
              TopDocs hits = searcher.Search(query, Math.Max(1, reader.MaxDoc));
              // One data source per index is used only to resolve hits; it is never Init'ed here.
              IDataSource source = CreateDataSource(p);
              foreach (ScoreDoc hit in hits.ScoreDocs)
              {
                // The break ends only this index. Later indexes are still opened, but each stops
                // at its first hit.
                if (IsCancelled(jobId)) break;
                Document doc = searcher.Doc(hit.Doc);
                // Scaled against this index's best hit: a score of 1.5 with a maximum of 2.0 gives
                // 75, and the top hit gives 100. With no hits the loop never runs, so the division
                // is never reached.
                int score = (int)Math.Round(100 * hit.Score / hits.MaxScore);
                object item = source.GetDocumentFromID(doc.Get(NameField), doc.Get(InfoField));
                // A hit the data source cannot resolve is dropped.
                if (item == null) continue;
                if (filter.AssociateResults) item = source.AssociateDocumentToItem(item, filter.SearchItem, score);
                // Items are sorted by the raw Lucene score, not the scaled one, across all
                // indexes.
                found.Add(new KeyValuePair<float, object>(hit.Score, item));
              }
            }
          }
        }
        // Abort is reported whenever a cancel arrived, even if every index was searched.
        if (IsCancelled(jobId)) results.CompletionCode = SearchCompletionCode.Abort;
      }
      catch (Exception e)
      {
        results.CompletionCode = SearchCompletionCode.Error;
        // Items found before the exception are still returned.
        results.Exception = e;
      }
      // The flag is removed before the handler runs, so cancelling from inside the handler does
      // nothing.
      lock (searchCancels) searchCancels.Remove(jobId);
      results.Items = (filter.Ascending ? found.OrderBy(f => f.Key) : found.OrderByDescending(f => f.Key)).Select(f => f.Value).ToArray();
      // The handler is called on the search thread.
      handler?.Invoke(results);
    }

    private bool IsCancelled(string jobId)
    {
      lock (searchCancels) return searchCancels.TryGetValue(jobId, out bool cancelled) && cancelled;
    }

    private class SearchResults : ISearchResults
    {
      public object[] Items { get; set; }
      public Exception Exception { get; set; }
      public SearchCompletionCode CompletionCode { get; set; }
      public string SearchJobID { get; set; }
    }

    /// <summary>
    ///     Words are what lies between blanks and punctuation (the hyphen, '@' and '_' stay inside
    ///     words), lower-cased. A hyphenated word is indexed whole without its hyphens and as its
    ///     parts, so "555-1234" is found as "5551234" and "Smith-Jones" as "smith". With a keyword
    ///     list only those words are kept.
    /// </summary>
    private sealed class KeywordAnalyzer : Analyzer
    {
      /// <summary>
      /// '-', '@', '_' and '%' are not in this list, so they stay inside words.
      /// </summary>
      private const string Punctuation = " !\"#$&'\\()*+,./:;<=>?[]^`{|}~";
      private readonly CharArraySet keep;

      public KeywordAnalyzer(CharArraySet keep)
      {
        this.keep = keep;
      }

      protected override TokenStreamComponents CreateComponents(string fieldName, TextReader reader)
      {
        Tokenizer source = new WordTokenizer(reader);
        // Lower-casing runs first, so the hyphen parts are already lower case. The keep filter
        // runs last, so it checks both the joined word and each part.
        TokenStream stream = new HyphenFilter(new LowerCaseFilter(Version, source));
        if (keep != null) stream = new KeepWordFilter(Version, stream, keep);
        return new TokenStreamComponents(source, stream);
      }

      private sealed class WordTokenizer : CharTokenizer
      {
        public WordTokenizer(TextReader reader) : base(Version, reader) { }

        protected override bool IsTokenChar(int c)
        {
          return !char.IsWhiteSpace((char)c) && !char.IsControl((char)c) && Punctuation.IndexOf((char)c) < 0;
        }
      }

      private sealed class HyphenFilter : TokenFilter
      {
        private readonly ICharTermAttribute term;
        private readonly IPositionIncrementAttribute position;
        /// <summary>
        /// Parts of the current hyphenated word that have not been emitted yet.
        /// </summary>
        private readonly Queue<string> parts = new Queue<string>();

        public HyphenFilter(TokenStream input) : base(input)
        {
          term = AddAttribute<ICharTermAttribute>();
          position = AddAttribute<IPositionIncrementAttribute>();
        }

        public override bool IncrementToken()
        {
          if (parts.Count > 0)
          {
            term.SetEmpty().Append(parts.Dequeue());
            // An increment of 0 puts the part at the same position as the joined word. For
            // example, "555-1234" yields "5551234", then "555" and "1234", all at one position.
            position.PositionIncrement = 0;
            return true;
          }
          // The next input token is read only after every queued part has been emitted.
          if (!m_input.IncrementToken()) return false;
          string word = term.ToString();
          if (word.IndexOf('-') >= 0)
          {
            // Empty pieces are dropped, so "a--b" queues only "a" and "b".
            foreach (string part in word.Split(new[] { '-' }, StringSplitOptions.RemoveEmptyEntries)) parts.Enqueue(part);
            term.SetEmpty().Append(word.Replace("-", ""));
          }
          return true;
        }

        public override void Reset()
        {
          base.Reset();
          // The analyzer reuses its components, so parts left over from an earlier text must not
          // leak into the next one.
          parts.Clear();
        }
      }
    }
  }
}
