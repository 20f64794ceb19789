/*
 * Holds two toolbar indexes, a selected one and a destination, fixed at construction because both
 * setters are private.
 */
using GalaSoft.MvvmLight;          
using GalaSoft.MvvmLight.Command;

using Elderix.Communicator.Models;
using SyriFen.YA3;
using SyriFen.Library;
using Elderix.Communicator.Views;
using System.Windows;

namespace Elderix.Communicator.Views.ViewModels
{
    public class SwapToolbarData
    {
        public SwapToolbarData(int selectedIndex, int destinationIndex)
        {
            SelectedIndex = selectedIndex;
            DestinationIndex = destinationIndex;
        }
        public int SelectedIndex { get; private set; }
        public int DestinationIndex { get; private set; }
    }
}
