/*
 * A list box that calls its own items-changed handlers whenever it receives one of four specific
 * window messages, before the base control processes that message. Handlers are added and removed
 * with lock-free compare-and-swap loops.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace TELBEZO.RET.RoomDataSheets;

internal class UserListBox : ListBox
{
	private EventHandler itemsChanged;

	public UserListBox()
	{
		// An empty delegate is kept at the head of the chain, so WndProc can invoke it without a
		// null check.
		itemsChanged = delegate { };
	}

	protected override void WndProc(ref Message e)
	{
		if (e.Msg == 384 || e.Msg == 385 || e.Msg == 386 || e.Msg == 388)
		{
			itemsChanged(this, EventArgs.Empty);
		}
		base.WndProc(ref e);
	}

	public void AddItemsChanged(EventHandler handler)
	{
		EventHandler current = itemsChanged;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler combined = (EventHandler)Delegate.Combine(previous, handler);
			// If another thread replaced the field after it was read, the exchange fails and the
			// loop retries with the newer value.
			current = Interlocked.CompareExchange(ref itemsChanged, combined, previous);
		}
		while (current != previous);
	}

	public void RemoveItemsChanged(EventHandler handler)
	{
		EventHandler current = itemsChanged;
		EventHandler previous;
		do
		{
			previous = current;
			EventHandler remaining = (EventHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref itemsChanged, remaining, previous);
		}
		while (current != previous);
	}
}
