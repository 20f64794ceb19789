/*
 * An ICommand whose CanExecute always returns false and whose Execute does nothing. It never
 * raises CanExecuteChanged, so anything bound to it stays disabled.
 */
using System;
using GalaSoft.MvvmLight;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;

using Elderix.Communicator.Models;
using SyriFen.YA3;
using SyriFen.Library;
using Elderix.Communicator.Views;
using System.Windows;

namespace Elderix.Communicator.Views.ViewModels
{
    internal class NoActionCommand : ICommand
    {
        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return false;
        }

        public void Execute(object parameter)
        {
        }
    }
}
