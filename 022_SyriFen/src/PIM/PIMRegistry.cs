/*
 * Holds two process-wide sets, one of sources and one of factories, each keyed by its Name through
 * a GetKey override of Set. Lookups by name return null when nothing is registered under it, and
 * Sources and Factories hand out the live sets rather than copies.
 */
using System.Collections;
using SyriFen.Utilities;

namespace SyriFen.PIM
{
	/// <summary>
	/// Process-wide registry of sources and factories, each keyed by its Name; a second entry with
	/// a Name already present is ignored.
	/// </summary>
	public static class PIMRegistry
	{
		private class SourceSet : Set
		{
			protected override object GetKey(object element)
			{
				return ((IPIMSource)element).Name;
			}
		}
		
		private class FactorySet : Set
		{
			protected override object GetKey(object element)
			{
				return ((IPIMSourceFactory)element).Name;
			}
		}
		
		static readonly SourceSet sources = new SourceSet();
		static readonly FactorySet factories = new FactorySet();
		
		static public void AddSource(IPIMSource source)
		{
			sources.Add(source);
		}
		
		static public IPIMSource GetSource(string name)
		{
			return (IPIMSource)sources[name];
		}
		
		/// <summary>
		/// Removes the entry only if the instance stored under this Name is this same object, so a
		/// different object that shares the Name leaves the registered one in place.
		/// </summary>
		static public void RmoeveSource(IPIMSource source)
		{
			sources.Remove(source);
		}
		
		static public ICollection Sources { get { return sources; } }
		
		static public void AddFactory(IPIMSourceFactory factory)
		{
			factories.Add(factory);
		}
		
		
		static public IPIMSourceFactory GetFactory(string name)
		{
			return (IPIMSourceFactory)factories[name];
		}
		
		static public void RmoeveFactory(IPIMSourceFactory factory)
		{
			factories.Remove(factory);
		}
		
		
		static public ICollection Factories { get { return factories; } }
	}
}
