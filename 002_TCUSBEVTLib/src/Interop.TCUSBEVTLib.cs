/*
 * Wraps a COM component that reports USB device arrival and removal, so .NET code can subscribe
 * with ordinary delegates. Each handler added through the event provider gets its own sink helper.
 * The helper is advised on the component's connection point and forwards OnArrival or OnRemoval to
 * the single delegate it holds. The connection point is looked up on the first add and released
 * when the last helper is removed, and the provider serializes adds and removes by locking on
 * itself.
 */
namespace TCUSBEVTLib
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Threading;
	using System.Collections;

	/// <summary>
	/// Sink handed to the connection point; the component calls its _Itcusbevent methods, and each
	/// instance carries one delegate plus the cookie needed to unadvise it.
	/// </summary>
	[TypeLibType(((System.Int16) (16)))]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _Itcusbevent_SinkHelper : _Itcusbevent
	{
		// Methods
		public void OnArrival(int dwType, int dwSn)
		{
			// Every helper is advised on the whole interface and so receives both calls, but a
			// helper created by add_OnRemoval has no arrival delegate, so this check drops the
			// call.
			if ((this.m_OnArrivalDelegate != null))
			{
				this.m_OnArrivalDelegate(dwType, dwSn);
			}
		}
		public void OnRemoval(int dwSn)
		{
			if ((this.m_OnRemovalDelegate != null))
			{
				this.m_OnRemovalDelegate(dwSn);
			}
		}
		internal _Itcusbevent_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_OnArrivalDelegate = null;
			this.m_OnRemovalDelegate = null;
		}

		// Fields
		public _Itcusbevent_OnArrivalEventHandler m_OnArrivalDelegate;
		public _Itcusbevent_OnRemovalEventHandler m_OnRemovalDelegate;
		/// <summary>
		/// Advise cookie; the remove methods pass it to Unadvise to detach this helper.
		/// </summary>
		public int m_dwCookie;
	}
	internal sealed partial class _Itcusbevent_EventProvider : _Itcusbevent_Event, IDisposable
	{
		// Methods
		public void add_OnArrival(_Itcusbevent_OnArrivalEventHandler p_Delegate)
		{
			// Locking on the provider keeps the list and the connection point consistent across
			// concurrent adds and removes.
			Monitor.Enter(this);
			try
			{
				if ((this.m_ConnectionPoint == null))
				{
					// Runs on the first subscription, or on the first one after the last was
					// removed, finding the connection point and creating a fresh list.
					this.Init();
				}
				_Itcusbevent_SinkHelper sinkHelper = new _Itcusbevent_SinkHelper();
				int cookie = 0;
				// Advise returns the cookie that identifies this helper for a later Unadvise.
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_OnArrivalDelegate = p_Delegate;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		public void add_OnRemoval(_Itcusbevent_OnRemovalEventHandler p_Delegate)
		{
			Monitor.Enter(this);
			try
			{
				if ((this.m_ConnectionPoint == null))
				{
					this.Init();
				}
				_Itcusbevent_SinkHelper sinkHelper = new _Itcusbevent_SinkHelper();
				int cookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_OnRemovalDelegate = p_Delegate;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		public void Dispose()
		{
			this.Release();
			System.GC.SuppressFinalize(this);
		}
		private void Init()
		{
			IConnectionPoint ppCP = null;
			Guid eventInterfaceId;
			// Event interface id as bytes in the order Guid(byte[]) reads them;
			// FindConnectionPoint uses it to select that interface's connection point.
			byte[] guidBytes = new byte[]{92, 0x76, 0xCD, 0xE2, 0xD0, 0x4E, 15, 0x4C, 0xBF, 0x94, 0xA3, 0x5B, 6, 0xFE, 0x8D, 0x8B};
			eventInterfaceId = new Guid(guidBytes);
			this.m_ConnectionPointContainer.FindConnectionPoint(ref eventInterfaceId, out ppCP);
			this.m_ConnectionPoint = (IConnectionPoint) ppCP;
			this.m_aEventSinkHelpers = new ArrayList();
		}
		public void remove_OnArrival(_Itcusbevent_OnArrivalEventHandler p_Delegate)
		{
			Monitor.Enter(this);
			try
			{
				if ((this.m_aEventSinkHelpers != null))
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if ((0 < count))
					{
						do
						{
							_Itcusbevent_SinkHelper helper = (_Itcusbevent_SinkHelper) this.m_aEventSinkHelpers[index];
							// Delegate.Equals compares target and method, and the break removes
							// only the first match, so a handler added twice needs two removes.
							if ((((helper.m_OnArrivalDelegate != null) && helper.m_OnArrivalDelegate.Equals(p_Delegate))))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								// count was taken before RemoveAt, so count 1 means the list is
								// now empty. With one arrival and one removal handler, removing
								// the arrival handler sees count 2 and keeps the connection point.
								if ((count <= 1))
								{
									// Nulling both fields makes the next add call Init again.
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
						}
						while ((index < count));
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		public void remove_OnRemoval(_Itcusbevent_OnRemovalEventHandler p_Delegate)
		{
			Monitor.Enter(this);
			try
			{
				if ((this.m_aEventSinkHelpers != null))
				{
					int count = this.m_aEventSinkHelpers.Count;
					int index = 0;
					if ((0 < count))
					{
						do
						{
							_Itcusbevent_SinkHelper helper = (_Itcusbevent_SinkHelper) this.m_aEventSinkHelpers[index];
							// Same search as remove_OnArrival, matched on the removal delegate.
							if ((((helper.m_OnRemovalDelegate != null) && helper.m_OnRemovalDelegate.Equals(p_Delegate))))
							{
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
								if ((count <= 1))
								{
									Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index++;
						}
						while ((index < count));
					}
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
		/// <summary>
		/// Only casts and stores the container; FindConnectionPoint is first called when a handler
		/// is added.
		/// </summary>
		public _Itcusbevent_EventProvider(object pContainer)
		{
			this.m_ConnectionPointContainer = (IConnectionPointContainer) pContainer;
		}

		// Fields
		private ArrayList m_aEventSinkHelpers;
		private IConnectionPoint m_ConnectionPoint;
		private IConnectionPointContainer m_ConnectionPointContainer;
	}
	[ComImport, TypeLibType(((System.Int16) (4160))), Guid("A75260B8-0CAC-47F2-B4BC-098B3E5756DB")]
	public interface Itcusbwtc
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void Register([MarshalAs(UnmanagedType.IDispatch)] object pDisp);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void Unregister();
	}
	/// <summary>
	/// Outgoing event interface; InterfaceType 2 marks it as dispatch-only, so the component calls
	/// OnArrival and OnRemoval by their DispIds.
	/// </summary>
	[ComImport, Guid("E2CD765C-4ED0-4C0F-BF94-A35B06FE8D8B"), TypeLibType(((System.Int16) (4096))), InterfaceType(((System.Int16) (2)))]
	public interface _Itcusbevent
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		void OnArrival(int dwType, int dwSn);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		void OnRemoval(int dwSn);
	}

	[ComVisible(false)]
	public delegate void _Itcusbevent_OnArrivalEventHandler(int dwType, int dwSn);

	[ComVisible(false)]
	public delegate void _Itcusbevent_OnRemovalEventHandler(int dwSn);

	/// <summary>
	/// ComSourceInterfaces names _Itcusbevent as this class's event source, which is what the
	/// OnArrival and OnRemoval events subscribe to.
	/// </summary>
	[ComSourceInterfaces("TCUSBEVTLib._Itcusbevent\0\0"), ClassInterface(ClassInterfaceType.None), TypeLibType(((System.Int16) (2))), ComImport, Guid("AF01E413-C867-4562-9B82-CD099E5394F2")]
	public class tcusbwtcClass : Itcusbwtc, tcusbwtc, _Itcusbevent_Event
	{
		// Methods
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1)]
		public virtual extern void Register([MarshalAs(UnmanagedType.IDispatch)] object pDisp);
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void Unregister();
		public virtual extern event _Itcusbevent_OnArrivalEventHandler OnArrival;
		public virtual extern event _Itcusbevent_OnRemovalEventHandler OnRemoval;
	}
}
