/*
 * Code-behind for a window that loads its XAML and exposes itself through the IModalWindow
 * contract. Each explicit IModalWindow member forwards directly to the matching Window member, so
 * callers that only hold the interface can set owner, data context and dialog result, and can
 * show, activate or close the window.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using System.Windows;
using System.Windows.Controls;
using SyriFen.Library;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Threading;
using Elderix.Communicator.Views.ViewModels;
using Elderix.Communicator.Settings;
using Elderix.Communicator.Views.Interfaces;

namespace Elderix.Communicator.Views
{
	public partial class KMWindow : SingleInstanceWindow, IModalDialog
	{

		/// <summary>
		/// InitializeComponent must run first, because it builds the controls declared in the XAML.
		/// </summary>
		public KMWindow()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Has the signature of a handler for a close-request event; it closes the window no matter
		/// what the sender or arguments contain.
		/// </summary>
		public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
		{
			Close();
		}

		bool IModalWindow.Activate()
		{
			return base.Activate();
		}

		#region IModalWindow implementation


		#region IModalWindow Members

		bool? IModalWindow.DialogResult
		{
			get
			{
				return base.DialogResult;
			}
			set
			{
				base.DialogResult = value;
			}
		}

		object IModalWindow.DataContext
		{
			get
			{
				return base.DataContext;
			}
			set
			{
				base.DataContext = value;
			}
		}

		System.Windows.Window IModalWindow.Owner
		{
			get
			{
				return base.Owner;
			}
			set
			{
				base.Owner = value;
			}
		}

		bool IModalWindow.ShowActivated
		{
			get
			{
				return base.ShowActivated;
			}
			set
			{
				base.ShowActivated = value;
			}
		}

		WindowState IModalWindow.WindowState
		{
			get
			{
				return base.WindowState;
			}
			set
			{
				base.WindowState = value;
			}
		}

		/// <summary>
		/// Handlers are attached to and removed from the window's own Closed event, so they fire
		/// when the window actually closes.
		/// </summary>
		event EventHandler IModalWindow.Closed
		{
			add
            {
				base.Closed += value;
            }

			remove
            {
				base.Closed -= value;
            }
		}

		bool IModalWindow.IsVisible
		{
			get
			{
				return base.IsVisible;
			}
		}

		void IModalWindow.Show()
		{
			this.Show();
		}

		/// <summary>
		/// Calls the public Window.ShowDialog, because the explicit member cannot be called by name
		/// through this, and returns the window's dialog result.
		/// </summary>
		bool? IModalWindow.ShowDialog()
		{
			return this.ShowDialog();
		}

		void IModalWindow.Close()
		{
			this.Close();
		}
		#endregion IModalWindow Members
		#endregion IModalWindow implementation
	}
}
