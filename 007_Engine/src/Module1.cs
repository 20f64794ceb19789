/*
 * Connects managed code to a native search engine. It converts strings between UTF-16 and UTF-8
 * buffers, and it keeps managed engine, job, data-source and message objects reachable from native
 * structures through GCHandle values stored in the first 32-bit word of each wrapper. It also
 * answers native calls for job cancellation, progress and document reading. A data source supplies
 * documents one at a time: each becomes a 1640-byte DocumentSource block holding ANSI text, a read
 * position and a length, and DocumentSourceMakeInputStream points a native input stream at that
 * block. Most other helpers read and write native structures by byte offset, and many copy helpers
 * share one rule: copy the smaller of two self-described sizes, then restore the destination's own
 * size field. The rest is module load and unload plumbing: state fields, a reference-counted lock
 * object, and growable exit-function lists whose begin and end pointers are stored encoded.
 */
#define DEBUG

using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Threading;
using b;
using SyriFen.Search.Engine;

[assembly: AssemblyVersion("6.0.0.0")]

internal partial class Module1
{
	/// <summary>
	/// DomainUnload sets this to 1 through Interlocked.Exchange, so only the first unload event
	/// that finds it at 0 runs the exit callbacks. ResetUninitialized puts it back to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int uninitialized;
	[FixedAddressValueType]
	internal static Progress.State vtablesState;
	[FixedAddressValueType]
	internal static bool isDefaultDomain;
	[FixedAddressValueType]
	internal static Progress.State nativeState;
	/// <summary>
	/// DomainUnload does nothing while this is 0. ResetInitialized clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int initialized;
	[FixedAddressValueType]
	internal static Progress.State perProcessState;
	[FixedAddressValueType]
	internal static Progress.State perAppDomainState;
	/// <summary>
	/// Capacity of the app-domain exit list, counted in 4-byte entries rather than bytes.
	/// _initatexit_app_domain starts it at 32 for a 128-byte block.
	/// </summary>
	[FixedAddressValueType]
	internal static uint __exit_list_size_app_domain;
	/// <summary>
	/// Begin and end of the app-domain exit list, stored as values from EncodePointer. They must
	/// pass through DecodePointer before use, as _atexit_helper does, and begin equal to end means
	/// the list is empty.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitbegin_app_domain;
	[FixedAddressValueType]
	internal unsafe static delegate*<void>* __onexitend_app_domain;
	/// <summary>
	/// Raw GCHandle value for the lock object, or null. GetLockHandle rebuilds a GCHandle from it,
	/// and SetLockObject clears it before calling wu.
	/// </summary>
	[FixedAddressValueType]
	internal unsafe static void* lockHandle;
	/// <summary>
	/// Number of AddLockRef calls not yet matched by RemoveLockRef. AddLockRef resets it to 0
	/// whenever it has to create a new lock object.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockRefCount;

	/// <summary>
	/// Reverses EncodePointer. _atexit_helper decodes the stored list bounds before reading or
	/// growing the list.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[SuppressUnmanagedCodeSecurity, SecurityCritical, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* DecodePointer(void* Ptr);

	[DllImport("MSVCR100.dll", EntryPoint = "_encoded_null", CallingConvention = CallingConvention.Cdecl)]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SecurityCritical, SuppressUnmanagedCodeSecurity]
	public unsafe static extern void* _encoded_null();

	/// <summary>
	/// The exit-list bounds are written back only in this encoded form, both when a list is set up
	/// and after each append.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[SecurityCritical, SuppressUnmanagedCodeSecurity, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	public unsafe static extern void* EncodePointer(void* Ptr);

	/// <summary>
	/// Each SearchResults* extern takes a native results structure as its first argument.
	/// SearchResultsDestroy pairs SearchResultsDestruct with an optional delete.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern dtsSearchResults* SearchResultsConstruct(dtsSearchResults* p0, int p1, int p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern void SearchResultsDestruct(dtsSearchResults* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern int SearchResultsGetItem(dtsSearchResults* p0, int p1, dtsSearchResultsItem* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern int SearchResultsGetCount(dtsSearchResults* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern void SearchResultsRelease(dtsSearchResults* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern void* SearchResultsGetHandle(dtsSearchResults* p0);

	/// <summary>
	/// Native allocation paired with delete. DataSourceGetNextDoc and RetrievedFileTableAllocate
	/// check the result for null. When a size computation would overflow, callers pass
	/// uint.MaxValue in its place.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern void* @new(uint p0);

	/// <summary>
	/// PtrToStringUtf8 calls this as (wide destination, destination capacity, UTF-8 source, source
	/// byte count, 0).
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern int dtssUtf8Decode(char* p0, int p1, sbyte* p2, int p3, int p4);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern void dtssDoSearchJob(dtsSearchJob* p0, short* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern void dtssGetOptions(dtsOptions* p0, short* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern void delete(void* p0);

	/// <summary>
	/// StringToPtrUtf8 calls this as (UTF-8 destination, destination byte capacity, wide source,
	/// source char count, 0).
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern int dtssUtf8Encode(sbyte* p0, int p1, char* p2, int p3, int p4);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern void dtssSetOptions(dtsOptions* p0, short* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern void dtssDoIndexJob(dtsIndexJob* p0, short* p1);

	/// <summary>
	/// Every raw structure copy below goes through memmove, which also permits overlapping source
	/// and destination ranges.
	/// </summary>
	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern void* memmove(void* p0, void* p1, uint p2);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern void dtsJO_GetOptions(void* p0, dtsOptions* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern sbyte* strrchr(sbyte* p0, int p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern void* dtsJO_Create(dtsOptions* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern void dtsSF_Free(void* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern void* dtsSR_Copy(void* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern void* dtsSF_Copy(void* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern void dtsSR_Sort(void* p0, int p1, sbyte* p2);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern void dtsJO_Free(void* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern sbyte* strchr(sbyte* p0, int p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern int isspace(int p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern int _stricmp(sbyte* p0, sbyte* p1);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static unsafe extern int _strupr_s(sbyte* p0, uint p1);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.StdCall), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern void Sleep(uint p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern void _cexit();

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("", EntryPoint = "", SetLastError = true, CallingConvention = CallingConvention.Cdecl), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
	internal static extern void terminate();

	/// <summary>
	/// Returns a newly allocated UTF-8 copy of str from Marshal.AllocHGlobal. The caller owns the
	/// buffer and must release it with Marshal.FreeHGlobal. A null str throws at str.Length.
	/// </summary>
	internal static unsafe sbyte* StringToPtrUtf8(string str)
	{
		// A temporary UTF-16 copy in unmanaged memory gives the encoder a stable char pointer. The
		// finally block releases it even if allocation or encoding throws.
		char* ptr = (char*)(void*)(IntPtr)Marshal.StringToHGlobalUni(str);
		sbyte* result;
		try
		{
			// Each UTF-16 code unit becomes at most three UTF-8 bytes, and one more byte is added
			// for a terminator; for example, a 4-character string gets 13 bytes.
			int num = str.Length * 3 + 1;
			IntPtr intPtr = Marshal.AllocHGlobal(num);
			sbyte* ptr2 = (sbyte*)(void*)intPtr;
			dtssUtf8Encode(ptr2, num, ptr, str.Length, 0);
			result = ptr2;
		}
		finally
		{
			// Only the temporary UTF-16 copy is freed here; the UTF-8 buffer is handed back as the
			// result.
			Marshal.FreeHGlobal((IntPtr)((void*)ptr));
		}
		return result;
	}

	// Returns a managed string from a utf-8 string buffer
	internal static unsafe string PtrToStringUtf8(sbyte* str)
	{
		// Walks to the zero terminator to get the byte length. An empty input gives num 0 without
		// entering the loop.
		sbyte* ptr = str;
		if (*str != 0)
		{
			do
			{
				ptr++;
			}
			while (*ptr != 0);
		}
		int num = (int)(ptr - str);
		// Requests (num + 1) * 2 bytes, room for num UTF-16 units plus a terminator, because one
		// UTF-8 byte never decodes to more than one unit; for num 5 that is 12 bytes. When num + 1
		// is beyond int.MaxValue as a uint, the guard passes -1, which becomes uint.MaxValue.
		char* ptr2 = (char*)@new((uint)(((uint)(num + 1) <= 2147483647u) ? ((num + 1) << 1) : (-1)));
		string result;
		try
		{
			dtssUtf8Decode(ptr2, num * 2 + 2, str, num, 0);
			IntPtr intPtr = (IntPtr)((void*)ptr2);
			// PtrToStringUni reads characters up to the first zero character in the decoded
			// buffer.
			result = Marshal.PtrToStringUni(intPtr);
		}
		finally
		{
			// The wide buffer came from @new, so it goes back through delete rather than
			// Marshal.FreeHGlobal.
			delete((void*)ptr2);
		}
		return result;
	}

	/// <summary>
	/// Handles messages from a native index job, reading the message as 32-bit words: word 5
	/// selects the case, word 4 receives a reply, and word 3 points to progress data. The job's
	/// GCHandle slot lies 4 bytes into pReportData. Code 1001 asks JobBase.isCancelled: if
	/// cancelled, -2 is written to word 4 and also returned, otherwise word 4 gets 0. Code 3009
	/// forwards word 5 of the progress data to ReportProgress. Every other code returns 0 without
	/// writing a reply.
	/// </summary>
	internal static unsafe int IndexJobCallback(void* pReportData, dtsMessage* message)
	{
		dtsIndexProgressInfo* ptr = (dtsIndexProgressInfo*)(*((int*)message + 3));
		switch (*((int*)message + 5))
		{
		case 1001:
			if (JobHandleGet((GCHandleWrapper1*)((int)pReportData + 4)).isCancelled())
			{
				*((int*)message + 4) = -2;
				return -2;
			}
			*((int*)message + 4) = 0;
			break;
		case 3009:
			JobHandleGet((GCHandleWrapper1*)((int)pReportData + 4)).ReportProgress(*((int*)ptr + 5));
			break;
		}
		return 0;
	}

	/// <summary>
	/// Same protocol as IndexJobCallback, but only code 1001 is handled and cancellation is
	/// signalled with -1 instead of -2. All other codes return 0 and leave word 4 untouched.
	/// </summary>
	internal static unsafe int SearchJobCallback(void* pData, dtsMessage* msg)
	{
		if (*((int*)msg + 5) != 1001)
		{
			return 0;
		}
		if (JobHandleGet((GCHandleWrapper1*)((int)pData + 4)).isCancelled())
		{
			*((int*)msg + 4) = -1;
			return -1;
		}
		*((int*)msg + 4) = 0;
		return 0;
	}

	/// <summary>
	/// Copies a directory tree recursively. The destination is created first (CreateDirectory
	/// succeeds if it already exists), then each subdirectory is copied depth-first, then the files
	/// at this level. FileInfo.CopyTo is called without overwrite, so an existing target file
	/// throws and leaves a partial copy behind.
	/// </summary>
	internal static void CopyDirectory(System.IO.DirectoryInfo dInfo, string destination)
	{
		System.IO.Directory.CreateDirectory(destination);
		System.IO.DirectoryInfo[] directories = dInfo.GetDirectories();
		for (int i = 0; i < directories.Length; i++)
		{
			System.IO.DirectoryInfo directoryInfo = directories[i];
			CopyDirectory(directoryInfo, System.IO.Path.Combine(destination, directoryInfo.Name));
		}
		System.IO.FileInfo[] files = dInfo.GetFiles();
		for (int i = 0; i < files.Length; i++)
		{
			System.IO.FileInfo fileInfo = files[i];
			fileInfo.CopyTo(System.IO.Path.Combine(destination, fileInfo.Name));
		}
	}

	/// <summary>
	/// The source is deleted recursively only after CopyDirectory has returned. If the copy throws,
	/// the source stays and the partial destination remains.
	/// </summary>
	internal static void MoveDirectory(string source, string destination)
	{
		CopyDirectory(new System.IO.DirectoryInfo(source), destination);
		System.IO.Directory.Delete(source, true);
	}

	/// <summary>
	/// Follows a destroy-with-flags convention: the handle is always released, and bit 0 of flags
	/// also returns the block to delete. The pointer is returned either way, so callers must not
	/// dereference it once bit 0 was set.
	/// </summary>
	internal static unsafe void* DataSourceDestroy(DataSource* d, uint flags)
	{
		DataSourceRelease(d);
		if ((flags & 1u) != 0u)
		{
			delete((void*)d);
		}
		return (void*)d;
	}

	/// <summary>
	/// Same convention as DataSourceDestroy, with SearchResultsDestruct as the teardown step.
	/// </summary>
	internal static unsafe void* SearchResultsDestroy(dtsSearchResults* d, uint flags)
	{
		SearchResultsDestruct(d);
		if ((flags & 1u) != 0u)
		{
			delete((void*)d);
		}
		return (void*)d;
	}

	/// <summary>
	/// Allocates a normal GCHandle with no target and stores its value in the first 32-bit word of
	/// the wrapper. EngineHandleSet later fills in the target, and EngineHandleFree releases the
	/// handle. The same Init/Free/Set/Get pattern is repeated below for jobs, data sources and
	/// messages.
	/// </summary>
	[SecuritySafeCritical, DebuggerStepThrough]
	internal unsafe static GCHandleWrapper* EngineHandleInit(GCHandleWrapper* p)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)p = (int)intPtr.ToPointer();
		return p;
	}

	/// <summary>
	/// Precondition: the slot holds a live handle. It is zeroed afterwards, and converting a zero
	/// value back into a GCHandle throws, so each handle is freed once.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static void EngineHandleFree(GCHandleWrapper* p)
	{
		IntPtr value = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)p = 0;
	}

	/// <summary>
	/// Replaces the target of the existing handle. No new handle is allocated, so the slot value
	/// stays the same across repeated sets.
	/// </summary>
	[DebuggerStepThrough, SecurityCritical]
	internal unsafe static GCHandleWrapper* EngineHandleSet(GCHandleWrapper* p, DtsSearchEngine value)
	{
		IntPtr value2 = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)value2;
		gCHandle.Target = value;
		return p;
	}

	/// <summary>
	/// Casts the handle's target back to the engine; the result is null if no engine was set yet.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static DtsSearchEngine EngineHandleGet(GCHandleWrapper* p)
	{
		IntPtr value = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)value;
		return (DtsSearchEngine)gCHandle.Target;
	}

	/// <summary>
	/// Job handle slot; IndexJobCallback and SearchJobCallback reach it at offset 4 of their report
	/// data.
	/// </summary>
	[SecuritySafeCritical, DebuggerStepThrough]
	internal unsafe static GCHandleWrapper1* JobHandleInit(GCHandleWrapper1* p)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)p = (int)intPtr.ToPointer();
		return p;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static void JobHandleFree(GCHandleWrapper1* p)
	{
		IntPtr value = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)p = 0;
	}

	[DebuggerStepThrough, SecurityCritical]
	internal unsafe static GCHandleWrapper1* JobHandleSet(GCHandleWrapper1* p, JobBase value)
	{
		IntPtr value2 = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)value2;
		gCHandle.Target = value;
		return p;
	}

	[SecuritySafeCritical]
	internal unsafe static JobBase JobHandleGet(GCHandleWrapper1* p)
	{
		IntPtr value = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)value;
		return (JobBase)gCHandle.Target;
	}

	/// <summary>
	/// Freeing the GCHandle at the start of a DataSource drops the native structure's reference to
	/// the IDataSource, so the collector can reclaim it.
	/// </summary>
	internal unsafe static void DataSourceRelease(DataSource* pSource)
	{
		SourceHandleFree((GCHandleWrapper2*)pSource);
	}

	/// <summary>
	/// Native rewind entry. pData is read as a source handle wrapper. A null pointer or a nonzero
	/// IDataSource.Rewind result both map to -1, and success maps to 0.
	/// </summary>
	internal unsafe static int DataSourceRewind(void* pData)
	{
		int result;
		if (pData == null)
		{
			result = -1;
		}
		else if (SourceHandleTarget((GCHandleWrapper2*)pData).Rewind() == 0)
		{
			result = 0;
		}
		else
		{
			result = -1;
		}
		return result;
	}

	/// <summary>
	/// Native next-document entry. It returns -1 for a null pointer or when IDataSource.GetNextDoc
	/// reports nonzero. Otherwise it builds a DocumentSource for the current document, wires it
	/// into dest, and returns 0.
	/// </summary>
	internal unsafe static int DataSourceGetNextDoc(void* pData, dtsInputStream* dest)
	{
		int result;
		if (pData == null)
		{
			result = -1;
		}
		else if (SourceHandleTarget((GCHandleWrapper2*)pData).GetNextDoc() != 0)
		{
			result = -1;
		}
		else
		{
			// One DocumentSource block per document; DocumentSourceCloseCallback or
			// DocumentSourceDestroy frees it later.
			DocumentSource* ptr = (DocumentSource*)@new(1640u);
			// constructed stays false only if DocumentSourceInit throws. In that case the finally
			// block returns the raw block to delete before the exception propagates.
			bool constructed = false;
			DocumentSource* source;
			try
			{
				if (ptr != null)
				{
					// SourceHandleGet and SourceHandleTarget read the same slot and return the
					// same object.
					source = DocumentSourceInit(ptr, SourceHandleGet((GCHandleWrapper2*)pData));
				}
				else
				{
					source = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					delete((void*)ptr);
				}
			}
			DocumentSourceMakeInputStream(source, dest);
			result = 0;
		}
		return result;
	}

	[DebuggerStepThrough, SecuritySafeCritical]
	internal unsafe static GCHandleWrapper2* SourceHandleInit(GCHandleWrapper2* p)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)p = (int)intPtr.ToPointer();
		return p;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static void SourceHandleFree(GCHandleWrapper2* p)
	{
		IntPtr value = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)p = 0;
	}

	[DebuggerStepThrough, SecurityCritical]
	internal unsafe static GCHandleWrapper2* SourceHandleSet(GCHandleWrapper2* p, IDataSource value)
	{
		IntPtr value2 = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)value2;
		gCHandle.Target = value;
		return p;
	}

	[SecuritySafeCritical]
	internal unsafe static IDataSource SourceHandleGet(GCHandleWrapper2* p)
	{
		IntPtr value = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)value;
		return (IDataSource)gCHandle.Target;
	}

	[SecuritySafeCritical]
	internal unsafe static IDataSource SourceHandleTarget(GCHandleWrapper2* p)
	{
		IntPtr value = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)value;
		return (IDataSource)gCHandle.Target;
	}

	/// <summary>
	/// Fills a DocumentSource from the current document, using the layout shared by the read, seek
	/// and close helpers. Word 0 is the text pointer, word 1 the read position, word 2 the text
	/// length in bytes and word 3 the fields pointer. Offset 16 holds a 512-byte file name and
	/// offset 528 a 512-byte display name. Offsets 1044 and 1051 hold the modified and created
	/// dates, 7 bytes each. The four words start at zero, so buffers not yet assigned read as null.
	/// </summary>
	internal unsafe static DocumentSource* DocumentSourceInit(DocumentSource* p, IDataSource ids)
	{
		*(int*)p = 0;
		*((int*)p + 1) = 0;
		*((int*)p + 2) = 0;
		*((int*)p + 3) = 0;
		sbyte* fileName = (sbyte*)((int)p + 16);
		su((dtsFileInfo*)fileName);
		// DocName is copied through a temporary ANSI buffer, which is freed right after
		// SafeCopyString.
		IntPtr intPtr = Marshal.StringToHGlobalAnsi(ids.DocName);
		sbyte* ptr2 = (sbyte*)intPtr.ToPointer();
		sbyte* ptr3 = ptr2;
		if (*ptr2 != 0)
		{
			do
			{
				ptr3++;
			}
			while (*ptr3 != 0);
		}
		// Records whether the name fits in 511 bytes plus a terminator. Debug.Assert checks this
		// only when DEBUG is defined, and SafeCopyString truncates longer names either way.
		byte b = ((uint)(ptr3 - ptr2) < 512u) ? (byte)1 : (byte)0;
		Debug.Assert(b != 0);
		SafeCopyString(fileName, ptr2, 512);
		Marshal.FreeHGlobal((IntPtr)((void*)ptr2));
		// When DocDisplayName is null, the else branch writes only a single space byte at offset
		// 528.
		if (ids.DocDisplayName != null)
		{
			// The display name is stored as UTF-8, at most 511 bytes plus a terminator. For a
			// 600-byte encoding, bytes 0 to 510 are copied and byte 511 becomes 0.
			byte[] bytes = Encoding.UTF8.GetBytes(ids.DocDisplayName);
			byte b3 = (bytes.Length < 512) ? (byte)1 : (byte)0;
			Debug.Assert(b3 != 0);
			sbyte* displayName = (sbyte*)((int)p + 528);
			int count = (bytes.Length < 512) ? bytes.Length : 511;
			for (int i = 0; i < count; i++)
			{
				displayName[i] = (sbyte)bytes[i];
			}
			displayName[count] = 0;
		}
		else
		{
			*((sbyte*)((int)p + 528)) = 32;
		}
		// Each date is packed as a 2-byte year followed by one byte each for month, day, hour,
		// minute and second. FileDateCopy, FileDateEquals and FileDateGreater read the same 7-byte
		// layout.
		DateTime docModifiedDate = ids.DocModifiedDate;
		*((ushort*)((int)p + 1044)) = (ushort)docModifiedDate.Year;
		*((sbyte*)((int)p + 1046)) = (sbyte)docModifiedDate.Month;
		*((sbyte*)((int)p + 1047)) = (sbyte)docModifiedDate.Day;
		*((sbyte*)((int)p + 1048)) = (sbyte)docModifiedDate.Hour;
		*((sbyte*)((int)p + 1049)) = (sbyte)docModifiedDate.Minute;
		*((sbyte*)((int)p + 1050)) = (sbyte)docModifiedDate.Second;
		DateTime docCreatedDate = ids.DocCreatedDate;
		*((ushort*)((int)p + 1051)) = (ushort)docCreatedDate.Year;
		*((sbyte*)((int)p + 1053)) = (sbyte)docCreatedDate.Month;
		*((sbyte*)((int)p + 1054)) = (sbyte)docCreatedDate.Day;
		*((sbyte*)((int)p + 1055)) = (sbyte)docCreatedDate.Hour;
		*((sbyte*)((int)p + 1056)) = (sbyte)docCreatedDate.Minute;
		*((sbyte*)((int)p + 1057)) = (sbyte)docCreatedDate.Second;
		// An exception while converting DocFields is swallowed, leaving word 3 at 0 so the later
		// frees skip it.
		try
		{
			if (ids.DocFields != null)
			{
				IntPtr intPtr2 = Marshal.StringToHGlobalAnsi(ids.DocFields);
				*((int*)p + 3) = (int)intPtr2.ToPointer();
			}
		}
		catch (System.Exception)
		{
		}
		// StringBuilder.Append with a null string appends nothing, so a null DocText becomes an
		// empty buffer of length 0 rather than a null pointer.
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append(ids.DocText);
		// From here on the block owns the ANSI text buffer. Its pointer goes in word 0 and the
		// byte count before the terminator in word 2, while the read position stays 0.
		IntPtr intPtr3 = Marshal.StringToHGlobalAnsi(stringBuilder.ToString());
		sbyte* ptr7 = (sbyte*)intPtr3.ToPointer();
		*(int*)p = (int)ptr7;
		sbyte* ptr8 = ptr7;
		if (*ptr7 != 0)
		{
			do
			{
				ptr8++;
			}
			while (*ptr8 != 0);
		}
		int num2 = (int)(ptr8 - ptr7);
		*((int*)p + 2) = num2;
		return p;
	}

	/// <summary>
	/// Frees the text buffer (zeroing word 0) and the fields buffer. The block itself is not freed.
	/// </summary>
	internal unsafe static void DocumentSourceRelease(DocumentSource* pItem)
	{
		int num = *(int*)pItem;
		if (num != 0)
		{
			Marshal.FreeHGlobal(new IntPtr(num));
			*(int*)pItem = 0;
		}
		int num2 = *((int*)pItem + 3);
		if (num2 != 0)
		{
			Marshal.FreeHGlobal(new IntPtr(num2));
		}
	}

	/// <summary>
	/// Copies up to bytes from the current position and advances the position. Example: at position
	/// 90 with length 100, a request for 20 gives 10 bytes and position 100, and a further call
	/// returns 0. The &gt;= comparison also sends the exact-fit case through the clamp, which
	/// yields the same count.
	/// </summary>
	internal unsafe static int DocumentSourceRead(DocumentSource* pSource, void* dest, int bytes)
	{
		int num = *((int*)pSource + 1);
		int num2 = *((int*)pSource + 2);
		if (num + bytes >= num2)
		{
			bytes = num2 - num;
		}
		if (bytes > 0)
		{
			memmove(dest, (void*)(num + *(int*)pSource), (uint)bytes);
		}
		*((int*)pSource + 1) = *((int*)pSource + 1) + bytes;
		return bytes;
	}

	/// <summary>
	/// Stores the position as given; the length check happens on the next read.
	/// </summary>
	internal unsafe static void DocumentSourceSeek(DocumentSource* pSource, int where)
	{
		*((int*)pSource + 1) = where;
	}

	/// <summary>
	/// Same clamping as DocumentSourceRead, reached through an untyped pointer from the native
	/// stream. A null pointer returns -1.
	/// </summary>
	internal unsafe static int DocumentSourceReadCallback(void* pData, void* data, int bytes)
	{
		int result;
		if (pData != null)
		{
			int num = bytes;
			int num2 = *((int*)pData + 1);
			int num3 = *((int*)pData + 2);
			if (num2 + bytes >= num3)
			{
				num = num3 - num2;
			}
			if (num > 0)
			{
				memmove(data, (void*)(num2 + *(int*)pData), (uint)num);
			}
			*((int*)pData + 1) = *((int*)pData + 1) + num;
			result = num;
		}
		else
		{
			result = -1;
		}
		return result;
	}

	/// <summary>
	/// A null pointer is ignored.
	/// </summary>
	internal unsafe static void DocumentSourceSeekCallback(void* pData, int where)
	{
		if (pData != null)
		{
			*((int*)pData + 1) = where;
		}
	}

	/// <summary>
	/// Tears down the DocumentSource completely: both HGlobal buffers, then the block itself
	/// through delete. pData must not be touched afterwards.
	/// </summary>
	internal unsafe static void DocumentSourceCloseCallback(void* pData)
	{
		if (pData != null)
		{
			int num = *(int*)pData;
			if (num != 0)
			{
				Marshal.FreeHGlobal(new IntPtr(num));
				*(int*)pData = 0;
			}
			int num2 = *((int*)pData + 3);
			if (num2 != 0)
			{
				Marshal.FreeHGlobal(new IntPtr(num2));
			}
			delete(pData);
		}
	}

	/// <summary>
	/// Same buffer cleanup as DocumentSourceCloseCallback; bit 0 of options decides whether the
	/// block is deleted too.
	/// </summary>
	internal unsafe static void* DocumentSourceDestroy(DocumentSource* pSelf, uint options)
	{
		int num = *(int*)pSelf;
		if (num != 0)
		{
			Marshal.FreeHGlobal(new IntPtr(num));
			*(int*)pSelf = 0;
		}
		int num2 = *((int*)pSelf + 3);
		if (num2 != 0)
		{
			Marshal.FreeHGlobal(new IntPtr(num2));
		}
		if ((options & 1u) != 0u)
		{
			delete((void*)pSelf);
		}
		return (void*)pSelf;
	}

	/// <summary>
	/// Points a native input stream at a DocumentSource; offsets such as 26 and 30 are not
	/// multiples of four, so each field is written at its exact byte position. The stream receives
	/// the block pointer at 26 and fq, fp and fr at 30, 34 and 38. It also gets pointers to the
	/// block's name and display name at 0 and 42, the text length at 8, the fields pointer at 46,
	/// and copies of both dates at 12 and 19. The name pointers refer into the block, so the block
	/// must outlive the stream's use.
	/// </summary>
	internal unsafe static void DocumentSourceMakeInputStream(DocumentSource* pSource, dtsInputStream* dest)
	{
		*(int*)((int)dest + 26) = (int)pSource;
		*(int*)((int)dest + 30) = (int)((void*)fq);
		*(int*)((int)dest + 38) = (int)((void*)fr);
		*(int*)((int)dest + 34) = (int)((void*)fp);
		*(int*)dest = (int)pSource + 16;
		*(int*)((int)dest + 42) = (int)pSource + 528;
		*(int*)((int)dest + 8) = *((int*)pSource + 2);
		*(int*)((int)dest + 46) = *((int*)pSource + 3);
		FileDateCopy((dtsFileDate*)((int)dest + 12), (dtsFileDate*)((int)pSource + 1044));
		FileDateCopy((dtsFileDate*)((int)dest + 19), (dtsFileDate*)((int)pSource + 1051));
	}

	/// <summary>
	/// Zeroes the 7-byte date: a 2-byte year plus five single bytes.
	/// </summary>
	internal unsafe static dtsFileDate* FileDateInit(dtsFileDate* p)
	{
		*(short*)p = 0;
		*((sbyte*)p + 2) = 0;
		*((sbyte*)p + 3) = 0;
		*((sbyte*)p + 4) = 0;
		*((sbyte*)p + 5) = 0;
		*((sbyte*)p + 6) = 0;
		return p;
	}

	internal unsafe static void FileDateClear(dtsFileDate* p)
	{
		*(short*)p = 0;
		*((sbyte*)p + 2) = 0;
		*((sbyte*)p + 3) = 0;
		*((sbyte*)p + 4) = 0;
		*((sbyte*)p + 5) = 0;
		*((sbyte*)p + 6) = 0;
	}

	/// <summary>
	/// Zeroes four 32-bit words.
	/// </summary>
	internal unsafe static dtsHitLocation* HitLocationInit(dtsHitLocation* p)
	{
		*(int*)p = 0;
		*((int*)p + 1) = 0;
		*((int*)p + 2) = 0;
		*((int*)p + 3) = 0;
		return p;
	}

	/// <summary>
	/// Zeroes words 1 through 10 and leaves word 0 as it was.
	/// </summary>
	internal unsafe static void SearchResultsClearFields(dtsSearchResults* p)
	{
		*((int*)p + 1) = 0;
		*((int*)p + 2) = 0;
		*((int*)p + 3) = 0;
		*((int*)p + 4) = 0;
		*((int*)p + 5) = 0;
		*((int*)p + 6) = 0;
		*((int*)p + 7) = 0;
		*((int*)p + 8) = 0;
		*((int*)p + 9) = 0;
		*((int*)p + 10) = 0;
	}

	/// <summary>
	/// Word 1 of the results structure holds the native results object that dtsSR_Sort works on.
	/// </summary>
	internal unsafe static void SearchResultsSort(dtsSearchResults* pSelf, int flags, sbyte* userField)
	{
		dtsSR_Sort((void*)(*((int*)pSelf + 1)), flags, userField);
	}

	/// <summary>
	/// Frees the native job options held in word 0 and zeroes the word, so a second call finds 0
	/// and does nothing.
	/// </summary>
	internal unsafe static void JobOptionsFree(dtsJobOptions* pSelf)
	{
		int num = *(int*)pSelf;
		if (num != 0)
		{
			dtsJO_Free((void*)num);
			*(int*)pSelf = 0;
		}
	}

	/// <summary>
	/// Releases any existing options before creating new ones, so repeated calls replace the
	/// options rather than accumulate them.
	/// </summary>
	internal unsafe static void JobOptionsCreate(dtsJobOptions* pSelf, dtsOptions* options)
	{
		int num = *(int*)pSelf;
		if (num != 0)
		{
			dtsJO_Free((void*)num);
			*(int*)pSelf = 0;
		}
		*(int*)pSelf = (int)dtsJO_Create(options);
	}

	/// <summary>
	/// When no options were created, options is left unchanged.
	/// </summary>
	internal unsafe static void JobOptionsGet(dtsJobOptions* pSelf, dtsOptions* options)
	{
		int num = *(int*)pSelf;
		if (num != 0)
		{
			dtsJO_GetOptions((void*)num, options);
		}
	}

	/// <summary>
	/// Gives the new filter its own native copy via dtsSF_Copy, so both wrappers can later be freed
	/// independently.
	/// </summary>
	[SpecialName]
	internal unsafe static dtsSearchFilter* SearchFilterCopyConstruct(dtsSearchFilter* p, dtsSearchFilter* other)
	{
		*(int*)p = 0;
		*(int*)p = (int)dtsSF_Copy((void*)(*(int*)other));
		return p;
	}

	/// <summary>
	/// The slot is zeroed before dtsSF_Free runs, then receives a fresh copy of other's filter.
	/// </summary>
	internal unsafe static void SearchFilterAssign(dtsSearchFilter* pSelf, dtsSearchFilter* other)
	{
		int num = *(int*)pSelf;
		if (num != 0)
		{
			int num2 = num;
			*(int*)pSelf = 0;
			dtsSF_Free((void*)num2);
		}
		*(int*)pSelf = (int)dtsSF_Copy((void*)(*(int*)other));
	}

	/// <summary>
	/// Clears the slot before freeing, so a repeated call finds 0.
	/// </summary>
	internal unsafe static void SearchFilterFree(dtsSearchFilter* pSelf)
	{
		int num = *(int*)pSelf;
		if (num != 0)
		{
			int num2 = num;
			*(int*)pSelf = 0;
			dtsSF_Free((void*)num2);
		}
	}

	/// <summary>
	/// When both pointers are non-null, copies at most len - 1 bytes and then a terminator. Trace
	/// with len 4 and "hello": h, e and l are copied as len falls from 4 to 2, the loop stops at
	/// len 1, and s ends as "hel" plus 0. A null source with len above 0 just empties s; a null
	/// destination does nothing.
	/// </summary>
	internal unsafe static void SafeCopyString(sbyte* s, sbyte* t, int len)
	{
		if (t != null)
		{
			if (s != null)
			{
				sbyte b = *t;
				while (b != 0)
				{
					if (len-- <= 1)
					{
						break;
					}
					*s = b;
					s++;
					t++;
					b = *t;
				}
				*s = 0;
			}
		}
		else if (s != null && len > 0)
		{
			*s = 0;
		}
	}

	/// <summary>
	/// A null or empty message is replaced by rc(code). Word 4 of the job is the report target;
	/// when it is 0, nothing is reported.
	/// </summary>
	internal unsafe static void JobReportError(dtsJobBase* job, int code, sbyte* msg, sbyte* arg1, sbyte* arg2)
	{
		if (msg == null || *msg == 0)
		{
			msg = rc(code);
		}
		int num = *((int*)job + 4);
		if (num != 0)
		{
			pw((void*)num, code, msg, arg1, arg2);
		}
	}

	/// <summary>
	/// Fixed-size copy of 1568 bytes; no size field is consulted.
	/// </summary>
	internal unsafe static dtsFileSpec* FileSpecCopy(dtsFileSpec* p, dtsFileSpec* other)
	{
		memmove(p, other, 1568u);
		return p;
	}

	/// <summary>
	/// True only when all six date parts match; the order of comparison does not change the result.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FileDateEquals(dtsFileDate* t1, dtsFileDate* t2)
	{
		int result;
		if (*((sbyte*)t1 + 3) == *((sbyte*)t2 + 3) && *((sbyte*)t1 + 2) == *((sbyte*)t2 + 2) && *(ushort*)t1 == *(ushort*)t2 && *((sbyte*)t1 + 4) == *((sbyte*)t2 + 4) && *((sbyte*)t1 + 5) == *((sbyte*)t2 + 5) && *((sbyte*)t1 + 6) == *((sbyte*)t2 + 6))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FileDateNotEquals(dtsFileDate* d, dtsFileDate* other)
	{
		return !FileDateEquals(d, other);
	}

	/// <summary>
	/// Compares year, month, day, hour, minute and second in that order and decides at the first
	/// difference, so a later year wins regardless of month. Equal dates return false. The
	/// single-byte parts are compared as signed bytes.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool FileDateGreater(dtsFileDate* d, dtsFileDate* other)
	{
		ushort year = *(ushort*)d;
		ushort otherYear = *(ushort*)other;
		bool result;
		if (year != otherYear)
		{
			result = (year > otherYear);
		}
		else
		{
			sbyte b = *((sbyte*)d + 2);
			sbyte b2 = *((sbyte*)other + 2);
			if (b != b2)
			{
				result = (b > b2);
			}
			else
			{
				sbyte b3 = *((sbyte*)d + 3);
				sbyte b4 = *((sbyte*)other + 3);
				if (b3 != b4)
				{
					result = (b3 > b4);
				}
				else
				{
					sbyte b5 = *((sbyte*)d + 4);
					sbyte b6 = *((sbyte*)other + 4);
					if (b5 != b6)
					{
						result = (b5 > b6);
					}
					else
					{
						sbyte b7 = *((sbyte*)d + 5);
						sbyte b8 = *((sbyte*)other + 5);
						if (b7 != b8)
						{
							result = (b7 > b8);
						}
						else
						{
							sbyte b9 = *((sbyte*)d + 6);
							sbyte b10 = *((sbyte*)other + 6);
							result = (b9 > b10);
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Copies between versioned structures whose word 0 holds their own size, with 0 standing for
	/// the default of 2752. The smaller of the two sizes is copied and the destination's original
	/// word 0 is put back. Example: destination size 2000 and source 3000 copy 2000 bytes;
	/// destination 0 and source 1000 copy 1000 bytes, and word 0 stays 0. The other size-field copy
	/// helpers below follow the same rule.
	/// </summary>
	internal unsafe static dtsIndexJob* IndexJobCopy(dtsIndexJob* p, dtsIndexJob* other)
	{
		int num = *(int*)p;
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = 2752;
		}
		int num3 = *(int*)other;
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = 2752;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(p, other, (uint)num5);
		*(int*)p = num6;
		return p;
	}

	internal unsafe static dtsSearchJob* SearchJobCopy(dtsSearchJob* p, dtsSearchJob* other)
	{
		int num = *(int*)p;
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = 3250;
		}
		int num3 = *(int*)other;
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = 3250;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(p, other, (uint)num5);
		*(int*)p = num6;
		return p;
	}

	/// <summary>
	/// The low bound is applied first, so when lowBound exceeds highBound the value ends at
	/// highBound.
	/// </summary>
	internal unsafe static void Clamp(int* val, int lowBound, int highBound)
	{
		if (*val < lowBound)
		{
			*val = lowBound;
		}
		if (*val > highBound)
		{
			*val = highBound;
		}
	}

	/// <summary>
	/// Forces several option words into fixed ranges, indexing the options as 32-bit words. For
	/// example, word 452 at 10 becomes 16, and at 600000 becomes 524288. Values inside a range are
	/// left alone.
	/// </summary>
	internal unsafe static void OptionsValidate(dtsOptions* options)
	{
		int num = *((int*)options + 452);
		if (num < 16)
		{
			*((int*)options + 452) = 16;
		}
		else if (num > 524288)
		{
			*((int*)options + 452) = 524288;
		}
		int num2 = *((int*)options + 453);
		if (num2 < 4)
		{
			*((int*)options + 453) = 4;
		}
		else if (num2 > 8192)
		{
			*((int*)options + 453) = 8192;
		}
		int num3 = *((int*)options + 1483);
		if (num3 < 1)
		{
			*((int*)options + 1483) = 1;
		}
		else if (num3 > 32)
		{
			*((int*)options + 1483) = 32;
		}
		int num4 = *((int*)options + 454);
		if (num4 < 4)
		{
			*((int*)options + 454) = 4;
		}
		else if (num4 > 2048)
		{
			*((int*)options + 454) = 2048;
		}
		int num5 = *((int*)options + 583);
		if (num5 < 4)
		{
			*((int*)options + 583) = 4;
		}
		else if (num5 > 128)
		{
			*((int*)options + 583) = 128;
		}
		int num6 = *((int*)options + 1682);
		if (num6 < 1024)
		{
			*((int*)options + 1682) = 1024;
		}
		else if (num6 > 20971520)
		{
			*((int*)options + 1682) = 20971520;
		}
		// Word 1685 is clamped only when nonzero, so 0 passes through unchanged while 1 becomes 3.
		if (*((int*)options + 1685) != 0)
		{
			int num7 = *((int*)options + 1685);
			if (num7 < 3)
			{
				*((int*)options + 1685) = 3;
			}
			else if (num7 > 1024)
			{
				*((int*)options + 1685) = 1024;
			}
		}
	}

	/// <summary>
	/// Same size-field copy rule as IndexJobCopy, with 6988 as the default size.
	/// </summary>
	internal unsafe static void OptionsCopy(dtsOptions* pSelf, dtsOptions* other)
	{
		int num = *(int*)pSelf;
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = 6988;
		}
		int num3 = *(int*)other;
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = 6988;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(pSelf, other, (uint)num5);
		*(int*)pSelf = num6;
	}

	/// <summary>
	/// Options with different size words are unequal, and a full byte match returns true at once.
	/// Otherwise selected fields are compared one by one. 32-bit values are compared by value, and
	/// string buffers only up to their terminators, so leftover bytes after a terminator do not
	/// matter. Bytes not listed are ignored.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool OptionsEquals(dtsOptions* d, dtsOptions* other)
	{
		bool BytesEqual(byte* a, byte* b, uint count)
		{
			for (uint i = 0u; i < count; i++)
			{
				if (a[i] != b[i])
				{
					return false;
				}
			}
			return true;
		}

		// Stops at the first difference, or returns true when both strings reach the terminator
		// together.
		bool StringsEqual(byte* a, byte* b)
		{
			while (*a == *b)
			{
				if (*a == 0)
				{
					return true;
				}
				a++;
				b++;
			}
			return false;
		}

		int size = *(int*)d;
		if (*(int*)other != size)
		{
			return false;
		}
		byte* left = (byte*)d;
		byte* right = (byte*)other;
		if (BytesEqual(left, right, (uint)size))
		{
			return true;
		}
		if (*(int*)(left + 4) != *(int*)(right + 4))
		{
			return false;
		}
		if (!StringsEqual(left + 8, right + 8))
		{
			return false;
		}
		if (*(int*)(left + 264) != *(int*)(right + 264))
		{
			return false;
		}
		if (!StringsEqual(left + 268, right + 268))
		{
			return false;
		}
		if (*(int*)(left + 780) != *(int*)(right + 780))
		{
			return false;
		}
		if (!StringsEqual(left + 784, right + 784))
		{
			return false;
		}
		if (!StringsEqual(left + 1296, right + 1296))
		{
			return false;
		}
		if (*(int*)(left + 1808) != *(int*)(right + 1808))
		{
			return false;
		}
		if (*(int*)(left + 1812) != *(int*)(right + 1812))
		{
			return false;
		}
		if (*(int*)(left + 1816) != *(int*)(right + 1816))
		{
			return false;
		}
		if (!StringsEqual(left + 1820, right + 1820))
		{
			return false;
		}
		if (*(int*)(left + 2332) != *(int*)(right + 2332))
		{
			return false;
		}
		if (!StringsEqual(left + 2336, right + 2336))
		{
			return false;
		}
		if (!StringsEqual(left + 2848, right + 2848))
		{
			return false;
		}
		if (!StringsEqual(left + 3360, right + 3360))
		{
			return false;
		}
		if (!StringsEqual(left + 3880, right + 3880))
		{
			return false;
		}
		if (!StringsEqual(left + 4392, right + 4392))
		{
			return false;
		}
		if (!StringsEqual(left + 4904, right + 4904))
		{
			return false;
		}
		if (!StringsEqual(left + 5416, right + 5416))
		{
			return false;
		}
		if (*(int*)(left + 5928) != *(int*)(right + 5928))
		{
			return false;
		}
		if (*(int*)(left + 5932) != *(int*)(right + 5932))
		{
			return false;
		}
		if (!StringsEqual(left + 5948, right + 5948))
		{
			return false;
		}
		// Seven single bytes compared individually.
		for (int i = 6460; i <= 6466; i++)
		{
			if (left[i] != right[i])
			{
				return false;
			}
		}
		if (*(int*)(left + 6468) != *(int*)(right + 6468))
		{
			return false;
		}
		// A 256-byte block compared in full, not as a string.
		if (!BytesEqual(left + 6472, right + 6472, 256u))
		{
			return false;
		}
		if (*(int*)(left + 6728) != *(int*)(right + 6728))
		{
			return false;
		}
		if (*(int*)(left + 6732) != *(int*)(right + 6732))
		{
			return false;
		}
		if (*(int*)(left + 6740) != *(int*)(right + 6740))
		{
			return false;
		}
		return *(int*)(left + 6748) == *(int*)(right + 6748);
	}

	/// <summary>
	/// Zeroes all four words first, so RetrievedFileTableAllocate finds no arrays to delete.
	/// </summary>
	internal unsafe static dtsRetrievedFileTable* RetrievedFileTableInit(dtsRetrievedFileTable* p, int aMaxCount)
	{
		*(int*)p = 0;
		*((int*)p + 1) = 0;
		*((int*)p + 2) = 0;
		*((int*)p + 3) = 0;
		RetrievedFileTableAllocate(p, aMaxCount);
		return p;
	}

	/// <summary>
	/// Takes other's count (word 3) and capacity (word 2) and allocates that capacity. It then
	/// copies every 795-byte entry and every 4-byte slot of the second array for the full capacity,
	/// not just the count.
	/// </summary>
	internal unsafe static void RetrievedFileTableCopy(dtsRetrievedFileTable* pSelf, dtsRetrievedFileTable* other)
	{
		*((int*)pSelf + 3) = *((int*)other + 3);
		RetrievedFileTableAllocate(pSelf, *((int*)other + 2));
		memmove((void*)(*(int*)pSelf), (void*)(*(int*)other), (uint)(*((int*)other + 2) * 795));
		memmove((void*)(*((int*)pSelf + 1)), (void*)(*((int*)other + 1)), (uint)(*((int*)other + 2) << 2));
	}

	/// <summary>
	/// Word 0 is an array of 795-byte entries, word 1 an array of 4-byte values and word 2 the
	/// capacity; the count in word 3 is not touched. Old arrays are deleted first. A size of 0
	/// leaves both pointers null and still stores 0 as the capacity.
	/// </summary>
	internal unsafe static void RetrievedFileTableAllocate(dtsRetrievedFileTable* pSelf, int aMaxSize)
	{
		int num = *(int*)pSelf;
		if (num != 0)
		{
			delete((void*)num);
			*(int*)pSelf = 0;
		}
		int num3 = *((int*)pSelf + 1);
		if (num3 != 0)
		{
			delete((void*)num3);
			*((int*)pSelf + 1) = 0;
		}
		if (aMaxSize != 0)
		{
			// 5402474 is the largest count whose size times 795 fits in 32 bits (5402474 times 795
			// is 4294966830). A larger count requests uint.MaxValue bytes instead.
			dtsRetrievedFile* ptr = (dtsRetrievedFile*)@new((uint)(((uint)aMaxSize <= 5402474u) ? (aMaxSize * 795) : (-1)));
			bool constructed = false;
			dtsRetrievedFile* source;
			try
			{
				if (ptr != null)
				{
					byte* entry = (byte*)ptr;
					// Each entry gets its first 7 bytes zeroed, as RetrievedFileInit does. The
					// counter only sets the number of passes; the pointer moves forward by 795
					// each time.
					for (int i = aMaxSize - 1; i >= 0; i--)
					{
						*(short*)entry = 0;
						*(entry + 2) = 0;
						*(entry + 3) = 0;
						*(entry + 4) = 0;
						*(entry + 5) = 0;
						*(entry + 6) = 0;
						entry += 795;
					}
					source = ptr;
				}
				else
				{
					source = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					delete((void*)ptr);
				}
			}
			*(int*)pSelf = (int)source;
			// Four bytes per entry; counts above 1073741823 would overflow 32 bits, so they
			// request uint.MaxValue instead.
			uint size = ((uint)aMaxSize <= 1073741823u) ? (uint)(aMaxSize << 2) : uint.MaxValue;
			*((int*)pSelf + 1) = (int)@new(size);
		}
		*((int*)pSelf + 2) = aMaxSize;
	}

	internal unsafe static dtsRetrievedFile* RetrievedFileInit(dtsRetrievedFile* p)
	{
		*(short*)p = 0;
		*((sbyte*)p + 2) = 0;
		*((sbyte*)p + 3) = 0;
		*((sbyte*)p + 4) = 0;
		*((sbyte*)p + 5) = 0;
		*((sbyte*)p + 6) = 0;
		return p;
	}

	internal unsafe static void RetrievedFileTableFree(dtsRetrievedFileTable* pSelf)
	{
		int num = *(int*)pSelf;
		if (num != 0)
		{
			delete((void*)num);
			*(int*)pSelf = 0;
		}
		int num2 = *((int*)pSelf + 1);
		if (num2 != 0)
		{
			delete((void*)num2);
			*((int*)pSelf + 1) = 0;
		}
		*((int*)pSelf + 2) = 0;
	}

	/// <summary>
	/// Resets only the count; the arrays and capacity are kept for reuse.
	/// </summary>
	internal unsafe static void RetrievedFileTableClear(dtsRetrievedFileTable* pSelf)
	{
		*((int*)pSelf + 3) = 0;
	}

	/// <summary>
	/// Deletes the buffer in word 10 and clears words 10 and 11 together.
	/// </summary>
	internal unsafe static void MapHitsJobFree(dtsMapHitsJob* pSelf)
	{
		delete((void*)(*((int*)pSelf + 10)));
		*((int*)pSelf + 10) = 0;
		*((int*)pSelf + 11) = 0;
	}

	/// <summary>
	/// Zeroes words 9, 10 and 11. Word 9 is what ErrorInfoGetCount returns and word 11 is what
	/// ErrorInfoHasErrors tests.
	/// </summary>
	internal unsafe static void ErrorInfoClear(dtsErrorInfo* pSelf)
	{
		*((int*)pSelf + 9) = 0;
		*((int*)pSelf + 10) = 0;
		*((int*)pSelf + 11) = 0;
	}

	/// <summary>
	/// Deletes the buffers held in words 2 to 6; the words keep their values.
	/// </summary>
	internal unsafe static void ErrorInfoFree(dtsErrorInfo* pSelf)
	{
		delete((void*)(*((int*)pSelf + 2)));
		delete((void*)(*((int*)pSelf + 3)));
		delete((void*)(*((int*)pSelf + 4)));
		delete((void*)(*((int*)pSelf + 5)));
		delete((void*)(*((int*)pSelf + 6)));
	}

	internal unsafe static int ErrorInfoHasErrors(dtsErrorInfo* pSelf)
	{
		int result;
		if (*((int*)pSelf + 11) == 0)
		{
			result = 0;
		}
		else
		{
			result = 1;
		}
		return result;
	}

	internal unsafe static int ErrorInfoGetCount(dtsErrorInfo* pSelf)
	{
		return *((int*)pSelf + 9);
	}

	/// <summary>
	/// Size-field copy rule as in IndexJobCopy, with a default size of 190.
	/// </summary>
	internal unsafe static void SearchResultsItemCopy(dtsSearchResultsItem* p, dtsSearchResultsItem* other)
	{
		int num = *(int*)p;
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = 190;
		}
		int num3 = *(int*)other;
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = 190;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(p, other, (uint)num5);
		*(int*)p = num6;
	}

	/// <summary>
	/// Returns 1 for null, empty or all-whitespace text, and 0 otherwise. The first byte must lie
	/// between 0 and 32 before isspace is consulted, so bytes above 127 (negative as sbyte) count
	/// as non-blank; later bytes go straight to isspace. Examples: " \t" gives 1, " a" gives 0.
	/// </summary>
	internal unsafe static int IsBlank(sbyte* name)
	{
		if (name != null)
		{
			sbyte b = *name;
			if (b != 0)
			{
				if (b <= 32 && b >= 0)
				{
					do
					{
						if (isspace(b) == 0)
						{
							return 0;
						}
						name++;
						b = *name;
					}
					while (b != 0);
					return 1;
				}
				return 0;
			}
		}
		return 1;
	}

	/// <summary>
	/// Returns a pointer to the text after the last slash or backslash (47 or 92), or the whole
	/// string when there is none. Null or empty input gives null, and a one-character string is
	/// returned as is. Example: "dir\a.txt" gives "a.txt", and a trailing separator gives a pointer
	/// to the terminator.
	/// </summary>
	internal unsafe static sbyte* GetFileNamePart(sbyte* fn)
	{
		sbyte* result;
		if (fn != null && *fn != 0)
		{
			sbyte* ptr = fn;
			do
			{
				ptr++;
			}
			while (*ptr != 0);
			int num = (int)(ptr - fn) - 1;
			if (num == 0)
			{
				return fn;
			}
			for (int i = num; i >= 0; i--)
			{
				sbyte b = fn[i];
				if (b == 47 || b == 92)
				{
					return fn + i + 1;
				}
			}
			result = fn;
		}
		else
		{
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Chooses the name shown for a result item. Word 2 is the file name, word 3 the title and the
	/// 32-bit value at byte 67 a type code. The base is the file-name part; names containing both
	/// '&gt;' and '|' are cut after the last '|'. The title replaces the base when it is non-blank
	/// and differs from the file name ignoring case. For type 227 this also needs
	/// fPdfUseTitleAsName, and for type 226 fHtmlUseTitleAsName. A null or empty file name is
	/// returned as is.
	/// </summary>
	internal unsafe static sbyte* GetDisplayName(dtsSearchResultsItem* pResults, int fPdfUseTitleAsName, int fHtmlUseTitleAsName)
	{
		int num = *((int*)pResults + 2);
		sbyte* ptr = GetFileNamePart((sbyte*)num);
		sbyte* result;
		if (ptr == null)
		{
			result = (sbyte*)num;
		}
		else
		{
			// 62 and 124 are the characters '>' and '|'.
			if (strchr(ptr, 62) != null && strchr(ptr, 124) != null)
			{
				ptr = (sbyte*)((int)strrchr(ptr, 124) + 1);
			}
			bool flag = IsBlank(*((sbyte**)pResults + 3)) == 0 && _stricmp(*((sbyte**)pResults + 3), *((sbyte**)pResults + 2)) != 0;
			int num2 = *(int*)((int)pResults + 67);
			if (num2 == 227)
			{
				if (fPdfUseTitleAsName != 0 && flag)
				{
					ptr = *((sbyte**)pResults + 3);
				}
			}
			else if (num2 == 226)
			{
				if (fHtmlUseTitleAsName != 0 && flag)
				{
					ptr = *((sbyte**)pResults + 3);
				}
			}
			else if (flag)
			{
				ptr = *((sbyte**)pResults + 3);
			}
			result = ptr;
		}
		return result;
	}

	/// <summary>
	/// Starts from word 4. For types 227 and 226, when the matching flag is 0 and word 3 is not
	/// blank, word 3 is returned instead.
	/// </summary>
	internal unsafe static sbyte* GetTitle(dtsSearchResultsItem* pResults, int fPdfUseTitleAsName, int fHtmlUseTitleAsName)
	{
		sbyte* ptr = *((sbyte**)pResults + 4);
		int type = *(int*)((int)pResults + 67);
		if (type == 227 && fPdfUseTitleAsName == 0 && IsBlank(*((sbyte**)pResults + 3)) == 0)
		{
			ptr = *((sbyte**)pResults + 3);
		}
		if (*(int*)((int)pResults + 67) == 226 && fHtmlUseTitleAsName == 0 && IsBlank(*((sbyte**)pResults + 3)) == 0)
		{
			ptr = *((sbyte**)pResults + 3);
		}
		return ptr;
	}

	/// <summary>
	/// Type 212 is reported as 232 when the file name contains '|'; the text itself comes from qn.
	/// </summary>
	internal unsafe static sbyte* GetTypeName(dtsSearchResultsItem* pResults)
	{
		int type = *(int*)((int)pResults + 67);
		if (type == 212 && strchr(*((sbyte**)pResults + 2), 124) != null)
		{
			type = 232;
		}
		return qn(type);
	}

	/// <summary>
	/// Compares only the first 32-bit word of the two entries.
	/// </summary>
	internal unsafe static int FileMapEntryEquals(dtsFileMapEntry* first, dtsFileMapEntry* second)
	{
		int result;
		if (*(int*)first == *(int*)second)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	[SpecialName]
	internal unsafe static dtsFileMapEntry* FileMapEntryCopyConstruct(dtsFileMapEntry* pSelf, dtsFileMapEntry* other)
	{
		// Fixed 32-byte copies; no size field is consulted.
		memmove(pSelf, other, 32u);
		return pSelf;
	}

	internal unsafe static dtsFileMapEntry* FileMapEntryAssign(dtsFileMapEntry* pSelf, dtsFileMapEntry* rhs)
	{
		memmove(pSelf, rhs, 32u);
		return pSelf;
	}

	/// <summary>
	/// Size-field copy rule as in IndexJobCopy, with a default size of 132.
	/// </summary>
	internal unsafe static void OutputInfoCopy(dtsOutputInfo* pSelf, dtsOutputInfo* other)
	{
		int num = *(int*)pSelf;
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = 132;
		}
		int num3 = *(int*)other;
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = 132;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(pSelf, other, (uint)num5);
		*(int*)pSelf = num6;
	}

	/// <summary>
	/// Size-field copy rule as in IndexJobCopy, with a default size of 152.
	/// </summary>
	internal unsafe static void SearchReportJobCopy(dtsSearchReportJob* pSelf, dtsSearchReportJob* other)
	{
		int num = *(int*)pSelf;
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = 152;
		}
		int num3 = *(int*)other;
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = 152;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(pSelf, other, (uint)num5);
		*(int*)pSelf = num6;
	}

	/// <summary>
	/// Size-field copy rule as in IndexJobCopy, with a default size of 368.
	/// </summary>
	internal unsafe static void CrashHandlerInfoCopy(dtsCrashHandlerInfo* pSelf, dtsCrashHandlerInfo* other)
	{
		int num = *(int*)pSelf;
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = 368;
		}
		int num3 = *(int*)other;
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = 368;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(pSelf, other, (uint)num5);
		*(int*)pSelf = num6;
	}

	/// <summary>
	/// Same rule as IndexJobCopy, but the caller supplies the default size; the *CopySized helpers
	/// that follow differ only in structure type.
	/// </summary>
	internal unsafe static void IndexJobCopySized(dtsIndexJob* dest, dtsIndexJob* source, int defaultSize)
	{
		int num = *(int*)dest;
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = defaultSize;
		}
		int num3 = *(int*)source;
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = defaultSize;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(dest, source, (uint)num5);
		*(int*)dest = num6;
	}

	internal unsafe static void SearchJobCopySized(dtsSearchJob* dest, dtsSearchJob* source, int defaultSize)
	{
		int num = *(int*)dest;
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = defaultSize;
		}
		int num3 = *(int*)source;
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = defaultSize;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(dest, source, (uint)num5);
		*(int*)dest = num6;
	}

	internal unsafe static void OptionsCopySized(dtsOptions* dest, dtsOptions* source, int defaultSize)
	{
		int num = *(int*)dest;
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = defaultSize;
		}
		int num3 = *(int*)source;
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = defaultSize;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(dest, source, (uint)num5);
		*(int*)dest = num6;
	}

	internal unsafe static void SearchResultsItemCopySized(dtsSearchResultsItem* dest, dtsSearchResultsItem* source, int defaultSize)
	{
		int num = *(int*)dest;
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = defaultSize;
		}
		int num3 = *(int*)source;
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = defaultSize;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(dest, source, (uint)num5);
		*(int*)dest = num6;
	}

	internal unsafe static void OutputInfoCopySized(dtsOutputInfo* dest, dtsOutputInfo* source, int defaultSize)
	{
		int num = *(int*)dest;
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = defaultSize;
		}
		int num3 = *(int*)source;
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = defaultSize;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(dest, source, (uint)num5);
		*(int*)dest = num6;
	}

	internal unsafe static void SearchReportJobCopySized(dtsSearchReportJob* dest, dtsSearchReportJob* source, int defaultSize)
	{
		int num = *(int*)dest;
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = defaultSize;
		}
		int num3 = *(int*)source;
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = defaultSize;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(dest, source, (uint)num5);
		*(int*)dest = num6;
	}

	internal unsafe static void CrashHandlerInfoCopySized(dtsCrashHandlerInfo* dest, dtsCrashHandlerInfo* source, int defaultSize)
	{
		int num = *(int*)dest;
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = defaultSize;
		}
		int num3 = *(int*)source;
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = defaultSize;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(dest, source, (uint)num5);
		*(int*)dest = num6;
	}

	/// <summary>
	/// Copies the 7-byte date field by field.
	/// </summary>
	internal unsafe static dtsFileDate* FileDateCopy(dtsFileDate* p, dtsFileDate* others)
	{
		*(ushort*)p = *(ushort*)others;
		*((sbyte*)p + 2) = *((sbyte*)others + 2);
		*((sbyte*)p + 3) = *((sbyte*)others + 3);
		*((sbyte*)p + 4) = *((sbyte*)others + 4);
		*((sbyte*)p + 5) = *((sbyte*)others + 5);
		*((sbyte*)p + 6) = *((sbyte*)others + 6);
		return p;
	}

	/// <summary>
	/// Prefers the 64-bit size at byte 86 when it is positive, otherwise falls back to the 32-bit
	/// size in word 2.
	/// </summary>
	internal unsafe static long InputStreamGetSize(dtsInputStream* p)
	{
		long num = *(long*)((int)p + 86);
		long result;
		if (num > 0L)
		{
			result = num;
		}
		else
		{
			result = (long)(*((int*)p + 2));
		}
		return result;
	}

	/// <summary>
	/// Keeps both size forms: the 64-bit value at byte 1606 and a 32-bit copy in word 256. The
	/// 32-bit copy is set to 0 when the size exceeds int.MaxValue; 3000000000, for example, leaves
	/// 0 there.
	/// </summary>
	internal unsafe static void FileInfoSetSize(dtsFileInfo* p, long second)
	{
		*(long*)((int)p + 1606) = second;
		if (second > 2147483647L)
		{
			*((int*)p + 256) = 0;
		}
		else
		{
			*((int*)p + 256) = (int)second;
		}
	}

	/// <summary>
	/// Same copying and truncation rule as SafeCopyString.
	/// </summary>
	internal unsafe static void SafeCopyStringN(sbyte* s, sbyte* t, int len)
	{
		if (t != null)
		{
			if (s != null)
			{
				sbyte b = *t;
				while (b != 0)
				{
					if (len-- <= 1)
					{
						break;
					}
					*s = b;
					s++;
					t++;
					b = *t;
				}
				*s = 0;
			}
		}
		else if (s != null && len > 0)
		{
			*s = 0;
		}
	}

	/// <summary>
	/// Fixed 21-byte copy, the same size TextBlockCopy moves for the block at offset 12.
	/// </summary>
	internal unsafe static dtsBookMark* BookMarkCopy(dtsBookMark* pSelf, dtsBookMark* other)
	{
		memmove(pSelf, other, 21u);
		return pSelf;
	}

	/// <summary>
	/// Copies other's text into self's existing buffer (word 2), limited to self's capacity in word
	/// 1. For example, 500 bytes into capacity 256 copies 256 and sets the length to 256. The
	/// 32-bit value at byte 33 and the 21 bytes at offset 12 are copied as is; the buffer pointers
	/// are not.
	/// </summary>
	internal unsafe static void TextBlockCopy(dtsTextBlock* pSelf, dtsTextBlock* other)
	{
		int num = *(int*)other;
		int num2 = *((int*)pSelf + 1);
		if (num > num2)
		{
			num = num2;
		}
		if (num > 0)
		{
			memmove((void*)(*((int*)pSelf + 2)), (void*)(*((int*)other + 2)), (uint)num);
		}
		*(int*)pSelf = num;
		*(int*)((int)pSelf + 33) = *(int*)((int)other + 33);
		memmove((void*)((int)pSelf + 12), (void*)((int)other + 12), 21u);
	}

	/// <summary>
	/// Input streams keep their size field at byte 54, read by InputStreamCopySized; 74 is the
	/// default size.
	/// </summary>
	internal unsafe static dtsInputStream* InputStreamCopy(dtsInputStream* pSelf, dtsInputStream* other)
	{
		InputStreamCopySized(pSelf, other, 74);
		return pSelf;
	}

	/// <summary>
	/// Same split as FileInfoSetSize: the 64-bit value goes at byte 86, and word 2 is set to 0
	/// above int.MaxValue.
	/// </summary>
	internal unsafe static void InputStreamSetSize(dtsInputStream* p, long second)
	{
		*(long*)((int)p + 86) = second;
		if (second > 2147483647L)
		{
			*((int*)p + 2) = 0;
		}
		else
		{
			*((int*)p + 2) = (int)second;
		}
	}

	/// <summary>
	/// Returns 1 only when IsBadCodePtr returns 0 for both pointers, at bytes 30 and 34. These are
	/// the slots DocumentSourceMakeInputStream fills with fq and fp.
	/// </summary>
	internal unsafe static int InputStreamIsValid(dtsInputStream* p)
	{
		int result;
		if (IsBadCodePtr(*(int*)((int)p + 30)) == 0 && IsBadCodePtr(*(int*)((int)p + 34)) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// File info keeps its size field at byte 1602; 1622 is the default size.
	/// </summary>
	internal unsafe static dtsFileInfo* FileInfoCopy(dtsFileInfo* p, dtsFileInfo* other)
	{
		FileInfoCopySized(p, other, 1622);
		return p;
	}

	internal unsafe static dtsRecognitionSignature* RecognitionSignatureCopy(dtsRecognitionSignature* pSelf, dtsRecognitionSignature* other)
	{
		memmove(pSelf, other, 14u);
		return pSelf;
	}

	internal unsafe static dtsViewerInfo* ViewerInfoCopy(dtsViewerInfo* pSelf, dtsViewerInfo* other)
	{
		memmove(pSelf, other, 247u);
		return pSelf;
	}

	/// <summary>
	/// Viewer names are 40-byte fields, at offset 46 here and 4 in ViewerInfoSetFirstName.
	/// SafeCopyString limits them to 39 bytes plus a terminator.
	/// </summary>
	internal unsafe static void ViewerInfoSetSecondName(dtsViewerInfo* d, sbyte* s)
	{
		SafeCopyString((sbyte*)((int)d + 46), s, 40);
	}

	internal unsafe static void ViewerInfoSetFirstName(dtsViewerInfo* d, sbyte* s)
	{
		SafeCopyString((sbyte*)((int)d + 4), s, 40);
	}

	/// <summary>
	/// Copies the file-info part, then a 512-byte block at 1622 and a 32-bit value at 2134. A zero
	/// 64-bit size is then filled from the 32-bit size in word 256.
	/// </summary>
	internal unsafe static dtsContainerItemInfo* ContainerItemInfoCopy(dtsContainerItemInfo* p, dtsContainerItemInfo* other)
	{
		FileInfoCopySized((dtsFileInfo*)p, (dtsFileInfo*)other, 1622);
		memmove((void*)((int)p + 1622), (void*)((int)other + 1622), 512u);
		*(int*)((int)p + 2134) = *(int*)((int)other + 2134);
		if (*(long*)((int)p + 1606) == 0L)
		{
			*(long*)((int)p + 1606) = (long)(*((int*)p + 256));
		}
		return p;
	}

	/// <summary>
	/// The reader embeds an input stream at byte 4, so the reader offsets below are the stream's
	/// plus 4. That puts the 64-bit size at 90, the 32-bit size in word 3, the name pointer in word
	/// 1, the dates at 16 and 23 and the display name at 46.
	/// </summary>
	internal unsafe static dtsInputStream* InputStreamReaderGetStream(dtsInputStreamReader* p)
	{
		return (dtsInputStream*)((int)p + 4);
	}

	internal unsafe static long InputStreamReaderGetSize(dtsInputStreamReader* p)
	{
		long num = *(long*)((int)p + 90);
		long result;
		if (num > 0L)
		{
			result = num;
		}
		else
		{
			result = (long)(*((int*)p + 3));
		}
		return result;
	}

	/// <summary>
	/// Same choice as InputStreamReaderGetSize, but the cast to int keeps only the low 32 bits of a
	/// larger size.
	/// </summary>
	internal unsafe static int InputStreamReaderGetIntSize(dtsInputStreamReader* p)
	{
		long num = *(long*)((int)p + 90);
		long result;
		if (num > 0L)
		{
			result = num;
		}
		else
		{
			result = (long)(*((int*)p + 3));
		}
		return (int)result;
	}

	internal unsafe static sbyte* InputStreamReaderGetName(dtsInputStreamReader* p)
	{
		return *((sbyte**)p + 1);
	}

	internal unsafe static dtsFileDate* InputStreamReaderGetModified(dtsInputStreamReader* p)
	{
		return (dtsFileDate*)((int)p + 16);
	}

	internal unsafe static dtsFileDate* InputStreamReaderGetCreated(dtsInputStreamReader* p)
	{
		return (dtsFileDate*)((int)p + 23);
	}

	/// <summary>
	/// Reads the 64-bit value at byte 146.
	/// </summary>
	internal unsafe static long InputStreamReaderGetLongValue(dtsInputStreamReader* p)
	{
		return *(long*)((int)p + 146);
	}

	/// <summary>
	/// Fills a file info from the reader. The name goes into the first 512 bytes and the display
	/// name into the next 512. The dates go at 1028 and 1035, the size is set through
	/// FileInfoSetSize, and byte 1042 is cleared.
	/// </summary>
	internal unsafe static void InputStreamReaderGetFileInfo(dtsInputStreamReader* thisp, dtsFileInfo* fi)
	{
		SafeCopyString((sbyte*)fi, *((sbyte**)thisp + 1), 512);
		sbyte* displayName = (sbyte*)(*(int*)((int)thisp + 46));
		if (displayName != null)
		{
			SafeCopyString((sbyte*)fi + 512, displayName, 512);
		}
		else
		{
			SafeCopyString((sbyte*)fi, *((sbyte**)thisp + 1), 512);
		}
		FileDateCopy((dtsFileDate*)((int)fi + 1028), (dtsFileDate*)((int)thisp + 16));
		FileDateCopy((dtsFileDate*)((int)fi + 1035), (dtsFileDate*)((int)thisp + 23));
		FileInfoSetSize(fi, InputStreamReaderGetSize(thisp));
		*((sbyte*)fi + 1042) = 0;
	}

	/// <summary>
	/// Size-field copy rule as in IndexJobCopy, with a default size of 48.
	/// </summary>
	internal unsafe static void DataSourceStructCopy(dtsDataSource* dest, dtsDataSource* source)
	{
		int num = *(int*)dest;
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = 48;
		}
		int num3 = *(int*)source;
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = 48;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(dest, source, (uint)num5);
		*(int*)dest = num6;
	}

	/// <summary>
	/// Fixed 476-byte copy.
	/// </summary>
	internal unsafe static void EngineFunctionsCopy(dtsEngineFunctions* dest, dtsEngineFunctions* source)
	{
		memmove(dest, source, 476u);
	}

	/// <summary>
	/// Size-field copy rule as in IndexJobCopy, with a default size of 74.
	/// </summary>
	internal unsafe static void DataSourceFileInfoCopy(dtsDataSourceFileInfo* dest, dtsDataSourceFileInfo* source)
	{
		int num = *(int*)dest;
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = 74;
		}
		int num3 = *(int*)source;
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = 74;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(dest, source, (uint)num5);
		*(int*)dest = num6;
	}

	/// <summary>
	/// Unlike most copy helpers, the size field sits at byte 54, not at word 0.
	/// </summary>
	internal unsafe static void InputStreamCopySized(dtsInputStream* dest, dtsInputStream* source, int defaultSize)
	{
		int num = *(int*)((int)dest + 54);
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = defaultSize;
		}
		int num3 = *(int*)((int)source + 54);
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = defaultSize;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(dest, source, (uint)num5);
		*(int*)((int)dest + 54) = num6;
	}

	/// <summary>
	/// The size field sits at byte 1602.
	/// </summary>
	internal unsafe static void FileInfoCopySized(dtsFileInfo* dest, dtsFileInfo* source, int defaultSize)
	{
		int num = *(int*)((int)dest + 1602);
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = defaultSize;
		}
		int num3 = *(int*)((int)source + 1602);
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = defaultSize;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(dest, source, (uint)num5);
		*(int*)((int)dest + 1602) = num6;
	}

	internal unsafe static void DataSourceStructCopySized(dtsDataSource* dest, dtsDataSource* source, int defaultSize)
	{
		int num = *(int*)dest;
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = defaultSize;
		}
		int num3 = *(int*)source;
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = defaultSize;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(dest, source, (uint)num5);
		*(int*)dest = num6;
	}

	internal unsafe static void DataSourceFileInfoCopySized(dtsDataSourceFileInfo* dest, dtsDataSourceFileInfo* source, int defaultSize)
	{
		int num = *(int*)dest;
		int num2;
		if (num != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = defaultSize;
		}
		int num3 = *(int*)source;
		int num4;
		if (num3 != 0)
		{
			num4 = num3;
		}
		else
		{
			num4 = defaultSize;
		}
		int num5;
		if (num2 < num4)
		{
			num5 = num2;
		}
		else
		{
			num5 = num4;
		}
		int num6 = num;
		memmove(dest, source, (uint)num5);
		*(int*)dest = num6;
	}

	/// <summary>
	/// Calls mb on the wrapper, then deletes it when bit 0 of options is set, as in
	/// DataSourceDestroy.
	/// </summary>
	internal unsafe static void* WrapperDestroy(CdtSearchWrapper* thisp, uint options)
	{
		mb(thisp);
		if ((options & 1u) != 0u)
		{
			delete((void*)thisp);
		}
		return (void*)thisp;
	}

	/// <summary>
	/// These checks treat 4294967295 (uint.MaxValue) as the unset value. IsDllMainAttach and
	/// IsDllMainDetach test for 1 and 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainReasonSet()
	{
		return __native_dllmain_reason != 4294967295u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainAttach()
	{
		return __native_dllmain_reason == 1u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainDetach()
	{
		return __native_dllmain_reason == 0u;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsVcclritReasonSet()
	{
		return __native_vcclrit_reason != 4294967295u;
	}

	/// <summary>
	/// True when the DllMain reason is unset, when the vcclrit reason is set, or when the DllMain
	/// reason is neither 1 nor 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsSafeState()
	{
		return __native_dllmain_reason == 4294967295u || __native_vcclrit_reason != 4294967295u || (__native_dllmain_reason != 1u && __native_dllmain_reason != 0u);
	}

	/// <summary>
	/// Wraps both the original load failure and the failure raised while cleaning up after it.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(System.Exception innerException, System.Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, System.Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	internal static void RegisterUnloadHandler(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Reads the standard 16-byte GUID layout: a 32-bit value, two 16-bit values, then eight single
	/// bytes.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe System.Guid ToGuid(_GUID* guid)
	{
		return new System.Guid((uint)(*(int*)guid), *(ushort*)((byte*)guid + 4), *(ushort*)((byte*)guid + 6), *((byte*)guid + 8), *((byte*)guid + 9), *((byte*)guid + 10), *((byte*)guid + 11), *((byte*)guid + 12), *((byte*)guid + 13), *((byte*)guid + 14), *((byte*)guid + 15));
	}

	/// <summary>
	/// Always returns 0.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe int KeepAliveCallback(void* cookie)
	{
		GC.KeepAlive(2147483647);
		return 0;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInitializationNeeded()
	{
		return (vm() && !lf) || (vn() && !lh && (int)__native_startup_state == 0);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool GetStartupFlag()
	{
		return lg;
	}

	/// <summary>
	/// Each Reset method puts one field back to 0, false or NotStarted.
	/// </summary>
	internal static void ResetInitialized()
	{
		initialized = 0;
	}

	internal static void ResetUninitialized()
	{
		uninitialized = 0;
	}

	internal static void ResetIsDefaultDomain()
	{
		isDefaultDomain = false;
	}

	internal static void ResetPerProcessState()
	{
		perProcessState = Progress.State.NotStarted;
	}

	internal static void ResetNativeState()
	{
		nativeState = Progress.State.NotStarted;
	}

	internal static void ResetPerAppDomainState()
	{
		perAppDomainState = Progress.State.NotStarted;
	}

	internal static void ResetVtablesState()
	{
		vtablesState = Progress.State.NotStarted;
	}

	/// <summary>
	/// Stores the failure message, then calls vq. The text lives in the GCHandle slot at the start
	/// of p, which Initialize reads when it builds a ModuleLoadException.
	/// </summary>
	[SecurityCritical]
	internal unsafe static void InitializeDefaultDomain(LanguageSupport* p)
	{
		MessageHandleSet((GCHandleWrapper3*)p, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		vq();
	}

	/// <summary>
	/// Records its failure message, then registers DomainUnload as an unload handler.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static void InitializeUninitializer(LanguageSupport* p)
	{
		MessageHandleSet((GCHandleWrapper3*)p, "The C++ module failed to load during registration for the unload events.\n");
		RegisterUnloadHandler(new EventHandler(DomainUnload));
	}

	[SecurityCritical]
	internal static void RunAppExitCallbacks()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Runs _exit_callback first, then clears lf. Only when lq is set does _cexit run, the startup
	/// state return to __uninitialized and lq get cleared. lh is cleared in every case.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int ExitCallback(void* cookie)
	{
		_exit_callback();
		lf = false;
		if (lq)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			lq = false;
		}
		lh = false;
		return 0;
	}

	/// <summary>
	/// Acts at most once: initialized must be nonzero and Interlocked.Exchange must find
	/// uninitialized still at 0, so later unload events do nothing. The app-domain exit callbacks
	/// run next. wh runs after them only if decrementing li reached 0.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SecurityCritical, PrePrepareMethod]
	internal static void DomainUnload(object source, EventArgs arguments)
	{
		if (initialized != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
		{
			bool flag = Interlocked.Decrement(ref li) == 0;
			RunAppExitCallbacks();
			if (flag)
			{
				wh();
			}
		}
	}

	/// <summary>
	/// Runs the same teardown as DomainUnload, without the once-only guard. If that teardown
	/// throws, its exception and the original one are combined in a
	/// ModuleLoadExceptionHandlerException.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SecurityCritical, DebuggerStepThrough]
	internal unsafe static void CleanupOnFailure(LanguageSupport* p, System.Exception innerException)
	{
		try
		{
			bool flag = Interlocked.Decrement(ref li) == 0;
			RunAppExitCallbacks();
			if (flag)
			{
				wh();
			}
		}
		catch (System.Exception nestedException)
		{
			ThrowNestedModuleLoadException(innerException, nestedException);
		}
	}

	[SecurityCritical]
	internal unsafe static LanguageSupport* LanguageSupportInit(LanguageSupport* p)
	{
		MessageHandleInit((GCHandleWrapper3*)p);
		return p;
	}

	[SecurityCritical]
	internal unsafe static void LanguageSupportFree(LanguageSupport* p)
	{
		MessageHandleFree((GCHandleWrapper3*)p);
	}

	/// <summary>
	/// Sets a generic failure message, increments li, then calls we(p). On failure, cleanup runs
	/// only if the increment happened. The ModuleLoadException then carries whatever message p
	/// holds at that moment.
	/// </summary>
	[DebuggerStepThrough, ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success), SecurityCritical]
	internal unsafe static void Initialize(LanguageSupport* p)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			MessageHandleSet((GCHandleWrapper3*)p, "The C++ module failed to load.\n");
			// The increment and flag sit in the finally block of an empty try under a constrained
			// region, so a thread abort cannot separate them. flag then tells the catch whether
			// cleanup is needed.
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref li);
				flag = true;
			}
			we(p);
		}
		catch (System.Exception innerException)
		{
			if (flag)
			{
				CleanupOnFailure(p, innerException);
			}
			ThrowModuleLoadException(MessageHandleGet((GCHandleWrapper3*)p), innerException);
		}
	}

	/// <summary>
	/// Message slot used by Initialize; MessageHandleGet returns its text for the
	/// ModuleLoadException.
	/// </summary>
	[SecuritySafeCritical, DebuggerStepThrough]
	internal unsafe static GCHandleWrapper3* MessageHandleInit(GCHandleWrapper3* p)
	{
		IntPtr intPtr = (IntPtr)GCHandle.Alloc(null);
		*(int*)p = (int)intPtr.ToPointer();
		return p;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static void MessageHandleFree(GCHandleWrapper3* p)
	{
		IntPtr value = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Free();
		*(int*)p = 0;
	}

	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static GCHandleWrapper3* MessageHandleSet(GCHandleWrapper3* p, string value)
	{
		IntPtr value2 = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)value2;
		gCHandle.Target = value;
		return p;
	}

	[SecuritySafeCritical]
	internal unsafe static string MessageHandleGet(GCHandleWrapper3* p)
	{
		IntPtr value = new IntPtr(*(int*)p);
		GCHandle gCHandle = (GCHandle)value;
		return (string)gCHandle.Target;
	}

	/// <summary>
	/// Rebuilds a GCHandle from the raw lockHandle value and returns it boxed, or null when none is
	/// stored.
	/// </summary>
	[DebuggerStepThrough, SecurityCritical]
	internal unsafe static ValueType GetLockHandle()
	{
		ValueType result;
		if (lockHandle != null)
		{
			IntPtr value = new IntPtr(lockHandle);
			result = (ValueType)GCHandle.FromIntPtr(value);
		}
		else
		{
			result = null;
		}
		return result;
	}

	[DebuggerStepThrough, SecurityCritical]
	internal unsafe static void SetLockObject(object value)
	{
		lockHandle = null;
		wu(value);
	}

	[DebuggerStepThrough, SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool LockExists()
	{
		return wv() != null;
	}

	/// <summary>
	/// The first use creates a new lock object and restarts the count at 0; every call then adds
	/// one, so the first call leaves lockRefCount at 1.
	/// </summary>
	[DebuggerStepThrough, SecurityCritical]
	internal static void AddLockRef()
	{
		if (!LockExists())
		{
			SetLockObject(new object());
			lockRefCount = 0;
		}
		lockRefCount++;
	}

	/// <summary>
	/// When the count drops to 0, ww runs.
	/// </summary>
	[DebuggerStepThrough, SecurityCritical]
	internal static void RemoveLockRef()
	{
		lockRefCount--;
		if (lockRefCount == 0)
		{
			ww();
		}
	}

	/// <summary>
	/// EnterLock and ExitLock both use the object returned by wv. The Try variants skip the Monitor
	/// call when LockExists is false and report that through their result.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal static void EnterLock()
	{
		Monitor.Enter(wv());
	}

	[DebuggerStepThrough, SecurityCritical]
	internal static void ExitLock()
	{
		Monitor.Exit(wv());
	}

	[SecurityCritical, DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool result = false;
		if (LockExists())
		{
			EnterLock();
			result = true;
		}
		return result;
	}

	[SecurityCritical, DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (LockExists())
		{
			ExitLock();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough, SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool AddRefAndCheckLock()
	{
		AddLockRef();
		return LockExists();
	}

	[SecurityCritical, DebuggerStepThrough]
	internal static void ReleaseLockRef()
	{
		RemoveLockRef();
	}

	/// <summary>
	/// Appends func to an exit list whose begin and end are stored encoded and whose capacity is
	/// counted in 4-byte entries. It returns -1 for a null func, when no lock exists, or when
	/// memory runs out. It returns 0 only once func is stored and the new bounds are encoded back.
	/// </summary>
	[SecurityCritical]
	internal unsafe static int _atexit_helper(delegate*<void> func, uint* __pexit_list_size, delegate*<void>** __ponexitend_e, delegate*<void>** __ponexitbegin_e)
	{
		delegate*<void> registered = null;
		if (func == null)
		{
			return -1;
		}
		if (TryEnterLock())
		{
			try
			{
				try
				{
					delegate*<void>* begin = (delegate*<void>*)DecodePointer(*__ponexitbegin_e);
					delegate*<void>* end = (delegate*<void>*)DecodePointer(*__ponexitend_e);
					// byteCount >> 2 is the number of stored entries; the list grows once that
					// number reaches the capacity.
					int byteCount = (int)((byte*)end - (byte*)begin);
					if (*__pexit_list_size - 1u < (uint)byteCount >> 2)
					{
						try
						{
							// Grows by the current byte size, capped at 2048 bytes, and raises the
							// capacity by the matching number of entries (capped at 512). Example:
							// capacity 32 holding 32 entries reallocates 128 bytes to 256 and sets
							// the capacity to 64.
							uint currentBytes = *__pexit_list_size * 4u;
							uint growth;
							if (currentBytes < 2048u)
							{
								growth = currentBytes;
							}
							else
							{
								growth = 2048u;
							}
							IntPtr block = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(currentBytes + growth)));
							// end is rebuilt from the new base plus the old byte offset, because
							// ReAllocHGlobal can move the block.
							end = (delegate*<void>*)((byte*)block.ToPointer() + byteCount);
							begin = (delegate*<void>*)block.ToPointer();
							uint size = *__pexit_list_size;
							uint extra;
							if (512u < size)
							{
								extra = 512u;
							}
							else
							{
								extra = size;
							}
							*__pexit_list_size = size + extra;
						}
						catch (OutOfMemoryException)
						{
							// If the larger block cannot be obtained, a smaller reallocation is
							// tried before the entry is written.
							IntPtr block = Marshal.ReAllocHGlobal(new IntPtr(begin), new IntPtr((int)(*__pexit_list_size * 4u + 8u)));
							end = (delegate*<void>*)((byte*)block.ToPointer() + byteCount);
							begin = (delegate*<void>*)block.ToPointer();
							*__pexit_list_size = *__pexit_list_size + 4u;
						}
					}
					*end = func;
					end++;
					registered = func;
					*__ponexitbegin_e = (delegate*<void>*)EncodePointer(begin);
					*__ponexitend_e = (delegate*<void>*)EncodePointer(end);
				}
				catch (OutOfMemoryException)
				{
				}
			}
			finally
			{
				// The lock is released even when an OutOfMemoryException was swallowed. registered
				// stays null in that case, so the method returns -1.
				TryExitLock();
			}
			if (registered != null)
			{
				return 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// Sets up the lv, lw, lu list with a 128-byte block, room for 32 entries of 4 bytes; begin and
	/// end start equal, meaning empty. Returns 1 only when a lock exists after adding a reference.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		if (AddRefAndCheckLock())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			lv = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			lw = lv;
			lu = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Same setup for the app-domain list, but it returns 1 even when no lock exists.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		if (AddRefAndCheckLock())
		{
			IntPtr intPtr = Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// The module of the ThisModule type, against which ResolveFunctionPointer resolves method
	/// tokens.
	/// </summary>
	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer value as a method metadata token of this module, resolves it to a runtime
	/// method handle, and returns that method's function pointer.
	/// </summary>
	[SecurityCritical, DebuggerStepThrough]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetThisModuleHandle();
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
