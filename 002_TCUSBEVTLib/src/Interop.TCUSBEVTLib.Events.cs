namespace TCUSBEVTLib
{
	using System;
	using System.Runtime.InteropServices;
	using System.Threading;

	/// <summary>
	/// The coclass interface of the USB plug/unplug notifier: its methods and its events.
	/// </summary>
	[ComImport, Guid("A75260B8-0CAC-47F2-B4BC-098B3E5756DB"), CoClass(typeof(tcusbwtcClass))]
	public interface tcusbwtc : Itcusbwtc, _Itcusbevent_Event
	{
	}

	/// <summary>
	/// The events of _Itcusbevent as .NET events, served by _Itcusbevent_EventProvider.
	/// </summary>
	[ComEventInterface(typeof(_Itcusbevent), typeof(_Itcusbevent_EventProvider)), TypeLibType(((System.Int16) (16))), ComVisible(false)]
	public interface _Itcusbevent_Event
	{
		event _Itcusbevent_OnArrivalEventHandler OnArrival;
		event _Itcusbevent_OnRemovalEventHandler OnRemoval;
	}

	internal sealed partial class _Itcusbevent_EventProvider
	{
		event _Itcusbevent_OnArrivalEventHandler _Itcusbevent_Event.OnArrival
		{
			add { add_OnArrival(value); }
			remove { remove_OnArrival(value); }
		}

		event _Itcusbevent_OnRemovalEventHandler _Itcusbevent_Event.OnRemoval
		{
			add { add_OnRemoval(value); }
			remove { remove_OnRemoval(value); }
		}

		~_Itcusbevent_EventProvider()
		{
			Release();
		}

		/// <summary>
		/// Ends every sink's connection and lets the connection point go.
		/// </summary>
		private void Release()
		{
			Monitor.Enter(this);
			try
			{
				if (this.m_ConnectionPoint == null)
					return;
				if (this.m_aEventSinkHelpers != null)
				{
					foreach (_Itcusbevent_SinkHelper helper in this.m_aEventSinkHelpers)
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
				}
				Marshal.ReleaseComObject(this.m_ConnectionPoint);
				this.m_ConnectionPoint = null;
				this.m_aEventSinkHelpers = null;
			}
			catch (Exception)
			{
			}
			finally
			{
				Monitor.Exit(this);
			}
		}
	}
}
