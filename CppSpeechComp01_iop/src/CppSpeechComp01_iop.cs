/*
 * Declares managed bindings for two COM components, one with speech calls and one with play, open
 * and close calls, plus event-plumbing classes for each. Calls on the class types go through the
 * runtime straight to the COM object, matched by dispatch ID and by the declaration order of the
 * interfaces. Each event provider takes the component object and casts it to a connection point
 * container. Once Init runs, the provider looks up the connection point for its events interface
 * and starts an empty list of sink helpers. Sink helpers carry only an integer cookie that begins
 * at zero.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Reflection;

namespace CppSpeechComp01_iop
{
    /// <summary>
    /// With ClassInterfaceType.None the runtime generates no class interface, so COM clients see
    /// only the events interface the helper implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    	public sealed class _ISpeechClsEvents_SinkHelper : _ISpeechClsEvents
        {
            /// <summary>
            /// Starts at zero and is public, so any code holding the helper can store or read the
            /// connection cookie directly.
            /// </summary>
            public int m_dwCookie;
            internal _ISpeechClsEvents_SinkHelper () { m_dwCookie = 0; }
        }
    	internal sealed partial class _ISpeechClsEvents_EventProvider
                     : _ISpeechClsEvents_Event, IDisposable
        {
            /// <summary>
            /// Set only by the constructor; Init calls through it, so it must be non-null by then.
            /// </summary>
            private UCOMIConnectionPointContainer m_ConnectionPointContainer;
            private ArrayList m_aEventSinkHelpers;
            /// <summary>
            /// Stays null until Init completes its lookup.
            /// </summary>
            private UCOMIConnectionPoint m_ConnectionPoint;
        
            private void Init()
            {
                UCOMIConnectionPoint tmpConnectionPoint = null;
                // Interface ID used to find the speech events connection point; it must match the
                // ID the component advertises, or the lookup fails.
                Guid tmpIID = new Guid(0xB251624A, 0x1910, 0x4F4A, 0xB9, 0xE0, 0x57, 0x8B, 0x42, 0xA8, 0x16, 0x3A);
                // The ID is passed by ref to fit the COM signature. A failing HRESULT comes back
                // as an exception, which leaves both the connection point and the list unset.
                m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
                m_ConnectionPoint = tmpConnectionPoint;
                // Every Init call replaces the list with a new empty one, so any helpers tracked
                // before a second Init are dropped.
                m_aEventSinkHelpers = new ArrayList();
            }
            public _ISpeechClsEvents_EventProvider(Object container)
            { 
                // Only stores the container: a failed cast throws InvalidCastException here, and
                // no connection point is looked up until Init.
                m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
            }
            public void Dispose()
            {
                // Runs the finalizer logic now through reflection, then suppresses finalization so
                // the garbage collector does not run it a second time.
                GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
                GC.SuppressFinalize(this);
            }
        }

    	[ClassInterface(ClassInterfaceType.None)]
    	public sealed class _IMCIClsEvents_SinkHelper : _IMCIClsEvents
        {
            /// <summary>
            /// Same cookie slot as the speech helper, also starting at zero.
            /// </summary>
            public int m_dwCookie;
            internal _IMCIClsEvents_SinkHelper () { m_dwCookie = 0; }
        }
    	internal sealed partial class _IMCIClsEvents_EventProvider
                     : _IMCIClsEvents_Event, IDisposable
        {
            private UCOMIConnectionPointContainer m_ConnectionPointContainer;
            private ArrayList m_aEventSinkHelpers;
            private UCOMIConnectionPoint m_ConnectionPoint;
        
            private void Init()
            {
                UCOMIConnectionPoint tmpConnectionPoint = null;
                // Differs from the speech provider only in this interface ID, which selects the
                // events connection point of the play/open/close component.
                Guid tmpIID = new Guid(0xF757D838, 0xAF41, 0x4571, 0xAD, 0x9F, 0x12, 0x50, 0xF7, 0x03, 0x4E, 0xF1);
                m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
                m_ConnectionPoint = tmpConnectionPoint;
                m_aEventSinkHelpers = new ArrayList();
            }
            public _IMCIClsEvents_EventProvider(Object container)
            { 
                // Same contract as the speech provider: the cast happens now, and the lookup waits
                // for Init.
                m_ConnectionPointContainer = (UCOMIConnectionPointContainer)container;
            }
            public void Dispose()
            {
                GetType().GetMethod("Finalize", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
                GC.SuppressFinalize(this);
            }
        }

    /// <summary>
    /// The runtime creates the COM object from this class ID. The source-interface string lists
    /// event interfaces separated by nulls and ends with a double null.
    /// </summary>
    [ComImport, Guid("D84AFA9A-B964-40B9-AD27-230BEB329E65"), TypeLibType(2), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("CppSpeechComp01_iop._IMCIClsEvents\0\0")]
    public class CMCIClsClass : IMCICls, CMCICls, _IMCIClsEvents_Event
    {
        /// <summary>
        /// These extern methods have no managed body; the runtime forwards each call to the COM
        /// object. DispId gives the member number that late-bound callers use.
        /// </summary>
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Play([In] int hwnd);
        
        /// <summary>
        /// The managed string is marshaled as a BSTR for the duration of the call.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Open([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Close();
    }

    /// <summary>
    /// For an imported interface the declaration order fixes the vtable slots, so reordering or
    /// inserting members would call the wrong native method.
    /// </summary>
    [ComImport, TypeLibType(4160), Guid("E4E3C162-353E-40B1-BD20-2641CFF070DA")]
    public interface IMCICls
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Play([In] int hwnd);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Open([In, MarshalAs(UnmanagedType.BStr)] string fileName);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Close();
    }

    /// <summary>
    /// Created the same way as the play/open/close class, but with its own class ID and events
    /// interface.
    /// </summary>
    [ComImport, Guid("F2B2D425-DEBB-45BD-B2A1-439FAD178132"), TypeLibType(2), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("CppSpeechComp01_iop._ISpeechClsEvents\0\0")]
    public class CSpeechClsClass : ISpeechCls, CSpeechCls, _ISpeechClsEvents_Event
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Speek([In, MarshalAs(UnmanagedType.BStr)] string text);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Init([In] int hwnd);
        
        /// <summary>
        /// With no MarshalAs on the return, a COM bool return is marshaled as VARIANT_BOOL.
        /// </summary>
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool IsSteamEndEvent();
        
        /// <summary>
        /// Volume is unsigned and rate is signed. Neither range is checked on the managed side, so
        /// any value reaches the component as given.
        /// </summary>
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetVolume([In] uint volume);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SetRate([In] int rate);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void ReleaseSpeech();
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Stop();
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void SpeekXml([In, MarshalAs(UnmanagedType.BStr)] string text);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern bool CheckForSpeech();
    }

    /// <summary>
    /// Dispatch IDs 1 to 9 here match the class members, so late-bound calls and interface calls
    /// reach the same methods.
    /// </summary>
    [ComImport, Guid("DF064CB3-E3EB-4BB2-8E42-D81A9A7A0ECE"), TypeLibType(4160)]
    public interface ISpeechCls
    {
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Speek([In, MarshalAs(UnmanagedType.BStr)] string text);
        
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Init([In] int hwnd);
        
        [DispId(3)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool IsSteamEndEvent();
        
        [DispId(4)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetVolume([In] uint volume);
        
        [DispId(5)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetRate([In] int rate);
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void ReleaseSpeech();
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Stop();
        
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SpeekXml([In, MarshalAs(UnmanagedType.BStr)] string text);
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool CheckForSpeech();
    }
}
