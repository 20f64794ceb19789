using Common.Logging;
using Interop.WAVEAndSoftphoneLib;
using SyriFen.Library;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace SyriFen.BrataLio
{
    /// <summary>
    /// A class that manages opening and closing COM objects on the correct thread.
    /// </summary>
    public class SoftphoneManager : MarshalByRefObject, ISoftphoneManager
    {
        /// <summary>
        /// The name of the SoftphoneManager executable.
        /// </summary>
        public const string SoftphoneManagerExeName = "UCASoftphoneManager";

        /// <summary>
        /// The name of the assembly that contains types for the Softphone Manager that need to be shared between the softphone managemer executable,
        /// and whatever client application is using the softphone manager.
        /// </summary>
        public const string SoftphoneManagerSharedName = "UCASoftphoneManager.Shared";

        /// <summary>
        /// A synchronizing object that is borrowed from .NET's Control object.
        /// This is used to invoke calls to the SoftphoneManager, when they aren't running on the right thread. Since
        /// they are MarshalByRefObjects, they are by definition, part of a different application domain, that may or may
        /// not be on the correct thread already, that the COM object needs to be instantiated on.
        /// </summary>
        public static ISynchronizeInvoke SynchronizingObject;

        /// <summary>
        /// The type of softphone this manager is managing.
        /// </summary>
		private static Type _SoftphoneType = typeof(SoftphoneClass);

        /// <summary>
        /// An id, appended to the ChannelName. This is used by the client application to ensure that it is using the correct softphone manager configuration for
        /// this user. This value is set by the client application before calling RegisterClientSide. The server side sets this value in its AppDomain, before
        /// calling RegisterFromConfigFile.
        /// </summary>
        public static string Suffix;

        /// <summary>
        /// The channel to be used between the SoftphoneManager, and the client application.
        /// </summary>
        public static string ChannelName
        {
            get
            {
                var channelStub = "UCA.SoftphoneManager.";
                var userName = String.Empty;
                var currIdentity = System.Security.Principal.WindowsIdentity.GetCurrent();
                // An anonymous or unauthenticated identity leaves the user part empty, which gives
                // "UCA.SoftphoneManager..2".
                if (currIdentity != null && currIdentity.IsAuthenticated)
                {
                    userName = currIdentity.Name;
                }
                // A null Suffix joins as an empty string, so the name then ends in ".".
                return channelStub + userName + "." + Suffix;
            }
        }

        /// <summary>
        /// A method that derived classes can override to return a different object that determiens how long this object can live.
        /// </summary>
        /// <returns>Always returning null tells the .NET marshalling infrastructure that this object shall have a infinite live, unless deliberately Dispose()'d.</returns>
        public override object InitializeLifetimeService()
        {
            // A null lease keeps the remoted manager alive for as long as its AppDomain exists.
            return null;
        }

        /// <summary>
        /// A delegate describing a call that things no parameters and returns nothing.
        /// </summary>
        public delegate void NoParamDelegate();
        /// <summary>
        /// A delegate describing a call that things no parameters and returns an int.
        /// </summary>
        public delegate Int32 NoParamDelegateRetInt();
        /// <summary>
        /// A delegate describing a call that things no parameters and returns an IEnumerator.
        /// </summary>
        public delegate System.Collections.IEnumerator NoParamDelegateRetIEnumerator();

        /// <summary>
        /// A delegate describing a call that takes one parameter and returns nothing.
        /// </summary>
        /// <typeparam name="T">The type of the parameter.</typeparam>
        /// <param name="t">The object to pass into the delegate.</param>
        public delegate void OneParamDelegate<T>(T t);

        /// <summary>
        /// A delegate describing a call that thas one parameter, and returns a bool.
        /// </summary>
        /// <typeparam name="T">The type of the parameter.</typeparam>
        /// <param name="t">The object to pass into the delegate.</param>
        /// <returns>The bool that should be returned from the delegate.</returns>
        public delegate bool OneParamDelegateRetBool<T>(T t);

        /// <summary>
        /// A delegate describing a call that thas one parameter, and returns an int.
        /// </summary>
        /// <typeparam name="T">The type of the parameter.</typeparam>
        /// <param name="t">The object to pass into the delegate.</param>
        /// <returns>The int that should be returned from the delegate.</returns>
        public delegate Int32 OneParamDelegateRetInt<in T>(T t);

        /// <summary>
        /// A delegate describing a call that takes one parameter and returns an object.
        /// </summary>
        public delegate Object OneParamDelegateRetObject<T>(T t);

        /// <summary>
        /// A delegate describing a call that takes one parameter and returns a string.
        /// </summary>
        public delegate String OneParamDelegateRetString<in T>(T t);

        /// <summary>
        /// A delegate describing a call that takes two parameters and returns nothing.
        /// </summary>
        /// <typeparam name="T">The type of the first parameter.</typeparam>
        /// <typeparam name="U">The type of the second parameter.</typeparam>
        /// <param name="t">The object to pass into the delegate.</param>
        /// <param name="u">The object to pass into the delegate.</param>
        public delegate void TwoParamDelegate<T, U>(T t, U u);

        /// <summary>
        /// A delegate describing a call that takes three parameters and returns nothing.
        /// </summary>
        /// <typeparam name="T">The type of the first parameter.</typeparam>
        /// <typeparam name="U">The type of the second parameter.</typeparam>
        /// <typeparam name="V">The type of the third parameter.</typeparam>
        /// <param name="t">The object to pass into the delegate.</param>
        /// <param name="u">The object to pass into the delegate.</param>
        /// <param name="v">The object to pass into the delegate.</param>
        public delegate void ThreeParamDelegate<T, U, V>(T t, U u, V v);

        /// <summary>
        /// A delegate describing a call that takes five parameters and returns nothing.
        /// </summary>
        /// <typeparam name="T">The type of the first parameter.</typeparam>
        /// <typeparam name="U">The type of the second parameter.</typeparam>
        /// <typeparam name="V">The type of the third parameter.</typeparam>
        /// <typeparam name="W">The type of the fourth parameter.</typeparam>
        /// <typeparam name="X">The type of the fifth parameter.</typeparam>
        /// <param name="t">The object to pass into the delegate.</param>
        /// <param name="u">The object to pass into the delegate.</param>
        /// <param name="v">The object to pass into the delegate.</param>
        /// <param name="w">The object to pass into the delegate.</param>
        /// <param name="x">The object to pass into the delegate.</param>
        public delegate void FiveParamDelegate<T, U, V, W, X>(T t, U u, V v, W w, X x);

        /// <summary>
        /// A delegate describing a call that takes six parameters and returns nothing.
        /// </summary>
        /// <typeparam name="T">The type of the first parameter.</typeparam>
        /// <typeparam name="U">The type of the second parameter.</typeparam>
        /// <typeparam name="V">The type of the third parameter.</typeparam>
        /// <typeparam name="W">The type of the fourth parameter.</typeparam>
        /// <typeparam name="X">The type of the fifth parameter.</typeparam>
        /// <typeparam name="Y">The type of the sixth parameter.</typeparam>
        /// <param name="t">The object to pass into the delegate.</param>
        /// <param name="u">The object to pass into the delegate.</param>
        /// <param name="v">The object to pass into the delegate.</param>
        /// <param name="w">The object to pass into the delegate.</param>
        /// <param name="x">The object to pass into the delegate.</param>
        /// <param name="y">The object to pass into the delegate.</param>
        public delegate void SixParamDelegate<T, U, V, W, X, Y>(T t, U u, V v, W w, X x, Y y);

        /// <summary>
        /// The method that can be used to invoke a call that requires dispatching onto whatever thread the COM object was created on.
        /// This variant of the method is for calls where the delegate defines no parameters and returns nothing.
        /// </summary>
        /// <param name="d">The delegate to invoke.</param>
        public static void InvokeNoParamFunction(Delegate d)
        {
            // With no synchronizing object, or when already on its thread, the call runs on the
            // calling thread.
            if (SynchronizingObject != null && SynchronizingObject.InvokeRequired)
            {
                // ISynchronizeInvoke.Invoke blocks until the delegate has run on the owning
                // thread. A null argument array suits delegates that take no parameters.
                SynchronizingObject.Invoke(d, null);
            }
            else
            {
                // On this direct path, an exception thrown by the delegate reaches the caller
                // wrapped in TargetInvocationException.
                d.DynamicInvoke(null);
            }
        }

        /// <summary>
        /// The method that can be used to invoke a call that requires dispatching onto whatever thread the COM object was created on.
        /// This variant of the method is for calls where the delegate defines no parameters and returns an object.
        /// </summary>
        /// <param name="d">The delegate to invoke.</param>
        /// <returns>The return value of the invoked delegate.</returns>
        public static object InvokeNoParamFunctionRet(Delegate d)
        {
            // Delegates that return void yield null here.
            return SynchronizingObject != null && SynchronizingObject.InvokeRequired
                       ? SynchronizingObject.Invoke(d, null)
                       : d.DynamicInvoke(null);
        }

        /// <summary>
        /// The method that can be used to invoke a call that requires dispatching onto whatever thread the COM object was created on.
        /// This variant of the method is for calls where the delegate takes one parameter, and returns nothing.
        /// </summary>
        /// <param name="d">The delegate to invoke.</param>
        /// <param name="t">The object that should be passed into the delegate as the first paramter.</param>
        public static void InvokeOneParamFunction<T>(Delegate d, T t)
        {
            // Same dispatch rule as InvokeNoParamFunction. The argument travels in a one-element
            // array, and a null argument stays a null element.
            if (SynchronizingObject != null && SynchronizingObject.InvokeRequired)
            {
                SynchronizingObject.Invoke(d, new object[] { t });
            }
            else
            {
                d.DynamicInvoke(t);
            }
        }

        /// <summary>
        /// The method that can be used to invoke a call that requires dispatching onto whatever thread the COM object was created on.
        /// This variant of the method is for calls where the delegate takes one parameter, and returns an object.
        /// </summary>
        /// <param name="d">The delegate to invoke.</param>
        /// <param name="t">The object that should be passed into the delegate as the first paramter.</param>
        /// <returns>The return value of the invoked delegate.</returns>
        public static object InvokeOneParamFunctionRet<T>(Delegate d, T t)
        {
            return SynchronizingObject != null && SynchronizingObject.InvokeRequired
                       ? SynchronizingObject.Invoke(d, new object[] { t })
                       : d.DynamicInvoke(t);
        }

        /// <summary>
        /// The method that can be used to invoke a call that requires dispatching onto whatever thread the COM object was created on.
        /// This variant of the method is for calls where the delegate takes two parameters, and returns nothing.
        /// </summary>
        /// <param name="d">The delegate to invoke.</param>
        /// <param name="t">The object that should be passed into the delegate as the first paramter.</param>
        /// <param name="u">The object that should be passed into the delegate as the second paramter.</param>
        public static void InvokeTwoParamFunction<T, U>(Delegate d, T t, U u)
        {
            // The order of the array elements must match the delegate's parameter order.
            if (SynchronizingObject != null && SynchronizingObject.InvokeRequired)
            {
                SynchronizingObject.Invoke(d, new object[] { t, u });
            }
            else
            {
                d.DynamicInvoke(t, u);
            }
        }

        /// <summary>
        /// The method that can be used to invoke a call that requires dispatching onto whatever thread the COM object was created on.
        /// This variant of the method is for calls where the delegate takes three parameters, and returns nothing.
        /// </summary>
        /// <param name="d">The delegate to invoke.</param>
        /// <param name="t">The object that should be passed into the delegate as the first paramter.</param>
        /// <param name="u">The object that should be passed into the delegate as the second paramter.</param>
        /// <param name="v">The object that should be passed into the delegate as the third paramter.</param>
        public static void InvokeThreeParamFunction<T, U, V>(Delegate d, T t, U u, V v)
        {
            if (SynchronizingObject != null && SynchronizingObject.InvokeRequired)
            {
                SynchronizingObject.Invoke(d, new object[] { t, u, v });
            }
            else
            {
                d.DynamicInvoke(t, u, v);
            }
        }

        /// <summary>
        /// The method that can be used to invoke a call that requires dispatching onto whatever thread the COM object was created on.
        /// This variant of the method is for calls where the delegate takes five parameters, and returns nothing.
        /// </summary>
        /// <param name="d">The delegate to invoke.</param>
        /// <param name="t">The object that should be passed into the delegate as the first paramter.</param>
        /// <param name="u">The object that should be passed into the delegate as the second paramter.</param>
        /// <param name="v">The object that should be passed into the delegate as the third paramter.</param>
        /// <param name="w">The object that should be passed into the delegate as the fourth paramter.</param>
        /// <param name="x">The object that should be passed into the delegate as the fifth paramter.</param>
        public static void InvokeFiveParamFunction<T, U, V, W, X>(Delegate d, T t, U u, V v, W w, X x)
        {
            if (SynchronizingObject != null && SynchronizingObject.InvokeRequired)
            {
                SynchronizingObject.Invoke(d, new object[] { t, u, v, w, x });
            }
            else
            {
                d.DynamicInvoke(t, u, v, w, x);
            }
        }

        /// <summary>
        /// The method that can be used to invoke a call that requires dispatching onto whatever thread the COM object was created on.
        /// This variant of the method is for calls where the delegate takes six parameters, and returns nothing.
        /// </summary>
        /// <param name="d">The delegate to invoke.</param>
        /// <param name="t">The object that should be passed into the delegate as the first paramter.</param>
        /// <param name="u">The object that should be passed into the delegate as the second paramter.</param>
        /// <param name="v">The object that should be passed into the delegate as the third paramter.</param>
        /// <param name="w">The object that should be passed into the delegate as the fourth paramter.</param>
        /// <param name="x">The object that should be passed into the delegate as the fifth paramter.</param>
        /// <param name="y">The object that should be passed into the delegate as the sixth paramter.</param>
        public static void InvokeSixParamFunction<T, U, V, W, X, Y>(Delegate d, T t, U u, V v, W w, X x, Y y)
        {
            // Same dispatch rule as the others. Six arguments are the widest call passed through
            // this manager.
            if (SynchronizingObject != null && SynchronizingObject.InvokeRequired)
            {
                SynchronizingObject.Invoke(d, new object[] { t, u, v, w, x, y });
            }
            else
            {
                d.DynamicInvoke(t, u, v, w, x, y);
            }
        }

        /// <summary>
        /// Gets the folder of the executing assembly, including the trailing backslash.
        /// </summary>
        /// <returns>The folder the executing assembly is located in.</returns>
        public static string GetAppPath()
        {
            // This is the location of the assembly that holds SoftphoneManager, which need not be
            // the executable's.
            var location = Assembly.GetExecutingAssembly().Location;
            // "C:\App\Lib.dll" gives "C:\App\". A location with no backslash gives an empty
            // string, because LastIndexOf returns -1 and -1 + 1 = 0.
            return location.Substring(0, location.LastIndexOf('\\') + 1);
        }

        /// <summary>
        /// This method should be called on the client (non-server) side. It configures the client AppDomain, so that it can talk to the softphone manager that
        /// will be created by calling the RegisterServerSide function, in the AppDomain of the softphone manager executable.
        /// </summary>
        /// <param name="registerClientChannel">Whether to register an IPC channel to the softphone manager, or not. This is normally set to true.</param>
        public static void RegisterClientSide(bool registerClientChannel)
        {
            LogManager.GetLogger<SoftphoneManager>().InfoFormat("Registering Client side IPC for SoftphoneManager. Channel name = {0}", ChannelName);

            // Suffix must already be set, because the channel name is read at this moment.
            IPCChannels.RegisterClientSide(ChannelName, typeof(SoftphoneManager), registerClientChannel);
        }

        /// <summary>
        /// This method may NOT be called on the client (non-softphone manager executable) side. It registers the IPC services necessary for the open softphone to be accessible
        /// from the client side.
        /// It can be called on either the main thread, or on a separate thread. Since the marshalling code between AppDomains knows what thread call
        /// should be run on, once a client calls a function that requires the correct thread, it will be invoked there.
        /// </summary>
        public static void RegisterServerSide()
        {
            LogManager.GetLogger<SoftphoneManager>().InfoFormat("Registering Server side IPC for SoftphoneManager. Channel name = {0}", ChannelName);

            // This must run in the manager executable, under the same user and Suffix as the
            // client, or the two channel names differ.
            IPCChannels.RegisterServerSide(ChannelName, typeof(SoftphoneManager));
        }

        /// <summary>
        /// This method should be called on the client (non-server) side. It tears down all the state that was set by the RegisterClientSide method.
        /// </summary>
        public static void DeregisterClientSide()
        {
            LogManager.GetLogger<SoftphoneManager>().InfoFormat("Deregistering Client side IPC for SoftphoneManager. Channel name = {0}", ChannelName);

            // ChannelName is recomputed here, so Suffix must still hold the value used at
            // registration.
            IPCChannels.DeregisterClientSide(ChannelName);
        }

        /// <summary>
        /// This method may NOT be called on the client (non-softphone manager executable) side. It tears down all th estate that was set up by the
        /// RegisterServerSide method.
        /// </summary>
        public static void DeregisterServerSide()
        {
            LogManager.GetLogger<SoftphoneManager>().InfoFormat("Deregistering Server side IPC for SoftphoneManager. Channel name = {0}", ChannelName);

            // ChannelName is recomputed here, so Suffix must still hold the value used at
            // registration.
            IPCChannels.DeregisterServerSide(ChannelName);
        }

        /// <summary>
        /// Create a Wave Module for the end user.
        /// </summary>
        /// <returns>A Wave Moudle for the end user</returns>
        public IHxWaveX CreateWaveModule()
        {
            // Every call creates a new wrapper. The caller owns it and hands it back through
            // ReleaseWaveModule.
            return new HxWaveRemoted(typeof(HxWave2Class));
        }

        /// <summary>
        /// Create a Wave Module for the Visual Director Phone
        /// </summary>
        /// <returns>A Wave Module for the Visual Director Phone</returns>
        public IHxWaveX CreateVDPWaveModule()
        {
            return new HxWaveRemoted(typeof(VDPWaveClass));
        }

        /// <summary>
        /// Release the WaveModule.
        /// </summary>
        /// <param name="module">The module to release.</param>
        public void ReleaseWaveModule(IHxWaveX module)
        {
            // A null module, or one that is not IDisposable, is ignored.
            var disposableModule = module as IDisposable;
            if (disposableModule != null)
                disposableModule.Dispose();
        }

        /// <summary>
        /// Call this method right before calling CreateSoftphoneModule, if you're running on the Local version of the phone, so that it can create the correct COM object.
        /// </summary>
        public void SetLocalSoftphone()
        {
            // _SoftphoneType is static, so the choice applies to every manager in this AppDomain,
            // not only to this instance.
            lock (this)
            {
                _SoftphoneType = typeof(SoftphoneClass);
            }
        }

        /// <summary>
        /// Call this method right before calling CreateSoftphoneModule, if you're running on the VDP version of the phone, so that it can create the correct COM object.
        /// </summary>
        public void SetVDPSoftphone()
        {
            lock (this)
            {
                _SoftphoneType = typeof(VDPSoftphoneClass);
            }
        }

        /// <summary>
        /// A method that will create a Softphone Module for the end user.
        /// </summary>
        public ISoftphoneX CreateSoftphoneModule()
        {
            // This uses whichever type was set last. Until SetVDPSoftphone is called, that is
            // SoftphoneClass.
            return new SoftphoneRemoted(_SoftphoneType);
        }

        /// <summary>
        /// A method that will release a Softphone Module from an end user.
        /// </summary>
        /// <param name="module">The module to release.</param>
        public void ReleaseSoftphoneModule(ISoftphoneX module)
        {
            // A null module, or one that is not IDisposable, is ignored.
            var disposableModule = module as IDisposable;
            if (disposableModule != null)
                disposableModule.Dispose();
        }

        /// <summary>
        /// A method that will create the SoundPlayer module for the end user.
        /// </summary>
        /// <returns>A SoundPlayer module for the end user.</returns>
        public ISoundPlayerX CreateSoundPlayerModule()
        {
            // Every call creates a new wrapper, which the caller returns through
            // ReleaseSoundPlayerModule.
            return new SoundPlayerRemoted();
        }

        /// <summary>
        /// A method that will release the SoundPlayer Module for the end user.
        /// </summary>
        /// <param name="module">The module to release.</param>
        public void ReleaseSoundPlayerModule(ISoundPlayerX module)
        {
            var disposableModule = module as IDisposable;
            if (disposableModule != null)
                disposableModule.Dispose();
        }
    }
}
