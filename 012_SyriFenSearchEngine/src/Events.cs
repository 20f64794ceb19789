using System;
using System.Runtime.Remoting.Messaging;
using System.Reflection;

namespace SyriFen.Search.Engine
{
	public sealed class Events 
	{
		/// <summary>
		/// Asynchronously invokes each delegate in the invocation list of the given
		/// delegate with the given arguments. Exceptions thrown by the invoked
		/// delegates are ignored.
		/// </summary>
		public static void RaiseAsync(System.Delegate d, params object[] args)
		{
			//check to make sure the d object is not null, if it is do nothing. 
			if (d == null) return;
			//make sure that the args passed matches the delegate's args. 
			if((args==null && d.Method.GetParameters().Length!=0) || (args!=null && d.Method.GetParameters().Length!= args.Length))
				throw new InvalidOperationException();

			// Only the parameter types are checked here; a null argument skips the check, so a
			// null for a value-type parameter still gets through to DynamicInvoke.
			ParameterInfo[] infos;
			if (args!=null)
			{
				infos= d.Method.GetParameters();
				for(int i=0;i<args.Length;i++)
				{
					if (args[i]==null) continue;
					if (!infos[i].ParameterType.IsInstanceOfType(args[i])) throw new InvalidOperationException();
				}
			}

			// Each subscriber gets its own BeginInvoke on a thread-pool thread, so the handlers
			// run concurrently and in no set order.
			foreach(System.Delegate del in d.GetInvocationList())
			{
				DelegateInvoker invoker = new DelegateInvoker(InvokeDelegate);
				invoker.BeginInvoke(del, args, new AsyncCallback(EndInvokeCallback), null);
			}
		}

		private delegate void DelegateInvoker(System.Delegate d, object[] args);

		private static void InvokeDelegate(System.Delegate sink, object[] args)
		{
			sink.DynamicInvoke(args);
		}

		private static void EndInvokeCallback(IAsyncResult ar)
		{
			try
			{
				AsyncResult result = (AsyncResult)ar;
				DelegateInvoker invoker = (DelegateInvoker)result.AsyncDelegate;
				// EndInvoke must be called for every BeginInvoke; it rethrows any handler
				// exception, which is swallowed here so it never reaches the caller.
				invoker.EndInvoke(ar);
			}
			catch(System.Exception)
			{
			}
		}
	}
}
