namespace SyriFen.YA3.Services.PhoneConnectionService
{
    using System.Collections.Generic;
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.Models;
    using Elderix.Phone.Programming;
    using Elderix.Phone.Programming.Chameleon;
    using GalaSoft.MvvmLight;
    using Newtonsoft.Json;

    /// <summary>
    /// A desk phone the user connects to by extension: its address and password, whether it is
    /// the primary device, its model, the configuration of its programmable keys and the key
    /// functions it supports.
    /// </summary>
    public class PhoneConfiguration : ObservableObject
    {
        private string ipAddress;

        /// <summary>
        /// The functions that make a key a line appearance.
        /// </summary>
        public static List<Function> LineTypeFunctions
        {
            get { return new List<Function> { Function.Line, Function.OtherLine, Function.AnalogLine }; }
        }

        public string Extension { get; set; }

        public string IpAddress
        {
            get { return this.ipAddress; }
            set { this.Set(() => this.IpAddress, ref this.ipAddress, value); }
        }

        public string Password { get; set; }

        public bool IsPrimaryDevice { get; set; }

        [JsonIgnore]
        public PhoneModel Model { get; set; }

        public ThreadSafeObservableCollection<ButtonConfiguration> ButtonConfigurations { get; } = new ThreadSafeObservableCollection<ButtonConfiguration>();

        [JsonIgnore]
        public ThreadSafeObservableCollection<Function> SupportedFunctions { get; } = new ThreadSafeObservableCollection<Function>();
    }

    /// <summary>
    /// One programmable key: its label, function and number as configured, and whether that
    /// differs from what the phone has (IsDirty).
    /// </summary>
    public class ButtonConfiguration : ObservableObject
    {
        private string label;
        private string number;
        private Function function;
        private bool isDirty;

        public int Index { get; set; }

        public bool IsReadOnly { get; set; }

        public string Label
        {
            get { return this.label; }
            set { this.Change(ref this.label, value, "Label"); }
        }

        public string Number
        {
            get { return this.number; }
            set { this.Change(ref this.number, value, "Number"); }
        }

        public Function Function
        {
            get { return this.function; }
            set { this.Change(ref this.function, value, "Function"); }
        }

        [JsonIgnore]
        public bool IsSpeedDial
        {
            get { return this.function == Function.SpeedCall || this.function == Function.PrivateSpeedCall || this.function == Function.CdeSpeedcall; }
        }

        [JsonIgnore]
        public bool IsLineKey
        {
            get { return PhoneConfiguration.LineTypeFunctions.Contains(this.function); }
        }

        [JsonIgnore]
        public IContact ResolvedContact { get; set; }

        [JsonIgnore]
        public bool IsDirty
        {
            get { return this.isDirty; }
            set { this.Set(() => this.IsDirty, ref this.isDirty, value); }
        }

        /// <summary>
        /// Takes the key's state from the phone; the key is then clean.
        /// </summary>
        public void CopyFrom(IButton button)
        {
            this.Index = button.Index;
            this.IsReadOnly = button.IsReadOnly;
            this.label = button.Label;
            this.number = button.Number;
            this.function = button.Function;
            this.RaisePropertyChanged(string.Empty);
            this.IsDirty = false;
        }

        private void Change<T>(ref T field, T value, string propertyName)
        {
            if (!Equals(field, value))
            {
                field = value;
                this.RaisePropertyChanged(propertyName);
                this.IsDirty = true;
            }
        }
    }
}
