/*
 * Wraps one programmable key of a Phone and translates its function between the Function enum and
 * the string pair a JalriRo.PhoneButton carries: a function name plus a parameter, which arrives
 * in the AssociatedNumber slot. The constructor decodes that pair once, and later edits to Label,
 * Function, Number or State go through Program, which hands the full set of values to the owning
 * Phone. A local field is updated only after the Phone reports success; otherwise
 * ProgrammingException is thrown. Subscriptions to Changed are made thread-safe with a
 * compare-and-swap loop.
 */
namespace Elderix.Phone.Programming.Chameleon
{
  using System;
  using System.Threading;

  public class Button : IButton, IDisposable
  {
    #region Private Const
    
    /// <summary>
    /// Function names as they appear in the phone's button data; the last four are parameter values
    /// used together with STR_PhoneApplication.
    /// </summary>
    private const string STR_Line = "Line0";
    private const string STR_OtherLine = "Line1";
    private const string STR_SpeakAtEase = "Speak@Ease";
    private const string STR_PerGroupPresence = "PerGrpPres";
    private const string STR_GroupPresence = "GrpPresence";
    private const string STR_Custom = "PCApplication";
    private const string STR_PhoneApplication = "PhoneApplication";
    private const string STR_RecordACall = "RecordACall";
    private const string STR_Fwd = "Forwarding";
    private const string STR_FwdAlways = "CallForwardAlways";
    private const string STR_FwdBusy = "CallForwardBusy";
    private const string STR_FwdBusyExt = "CallForwardBusyExternal";
    private const string STR_FwdBusyInt = "CallForwardBusyInternal";
    private const string STR_FwdNA = "CallForwardNoAnswer";
    private const string STR_FwdNAExt = "CallForwardBusyNoAnswerExternal";
    private const string STR_FwdNAInt = "CallForwardBusyNoAnswerInternal";
    private const string STR_CdeSpeedcall = "CdeSpeedcall";
    private const string STR_DssBlf = "DssBlf";
    private const string STR_Secretarial = "Secretarial";

    #endregion // Private Const

    #region Private Field(s)

    private EventHandler changed;

    #endregion // Private Field(s)

    #region Public Method(s)

    public void Dispose()
    {
    }

    #endregion // Public Method(s) 

    #region Public Event(s)

    public event EventHandler Changed
    {
      // Lock-free add: build the combined delegate from a snapshot, then swap it in only if the
      // field still holds that snapshot; if another thread changed it meanwhile, CompareExchange
      // returns the newer value and the loop retries with it.
      add
      {
        EventHandler handler = this.changed;
        EventHandler orig;

        do
        {
          orig = handler;
          EventHandler refreshed = (EventHandler)System.Delegate.Combine(orig, value);

          handler = Interlocked.CompareExchange(
            ref this.changed,
            refreshed,
            orig);
        } while (handler != orig);
      }
      // Same retry loop as add, using Delegate.Remove on the snapshot.
      remove
      {
        EventHandler handler = this.changed;
        EventHandler orig;

        do
        {
          orig = handler;
          EventHandler refreshed = (EventHandler)System.Delegate.Remove(orig, value);

          handler = Interlocked.CompareExchange(
            ref this.changed,
            refreshed,
            orig);
        } while (handler != orig);
      }
    }

    #endregion // Public Event(s)

    #region Internal Method(s)

    internal void OnChanged()
    {
      if (this.changed != null)
      {
        this.changed(this, EventArgs.Empty);
      }
    }

    #endregion // Internal Method(s) 

    #region IButton Members

    public string ID { get; internal set; }

    public int Index { get; internal set; }

    public bool IsReadOnly { get; internal set; }

    internal string label;
    public string Label
    {
      get
      {
        return this.label;
      }
      // The Phone is given the new label together with the current function and number, so all
      // three are programmed as one set. The field changes only on success, so after an exception
      // Label still reads the old value.
      set
      {
        if (Program(label: value, function: this.Function, number: this.Number))
        {
          this.label = value;
        }
        else
        {
          throw new ProgrammingException("Unable to program label");
        }
      }
    }

    internal Function function;
    public Function Function
    {
      get
      {
        return this.function;
      }
      // Like Label: the new function is sent along with the current label and number, and is
      // stored only if programming succeeds.
      set
      {
        if (Program(label: this.Label, function: value, number: this.Number))
        {
          this.function = value;
        }
        else
        {
          throw new ProgrammingException("Unable to program function");
        }
      }
    }

    internal string number;
    public string Number
    {
      get
      {
        return this.number;
      }
      // Sends the new number with the current label and function; the stored number is left
      // unchanged when the Phone rejects it.
      set
      {
        if (Program(label: this.Label, function: this.Function, number: value))
        {
          this.number = value;
        }
        else
        {
          throw new ProgrammingException("Unable to program number");
        }
      }
    }
    internal ButtonState state;
    public ButtonState State
    {
      get
      {
        return this.state;
      }
      // State is programmed separately from label, function and number, through
      // ProgramButtonState.
      set
      {
        if (Program(state: value))
        {
          this.state = value;
        }
        else
        {
          throw new ProgrammingException("Unable to program state");
        }
      }
    }

    /// <summary>
    /// Because of &amp;&amp;, the state is not sent if programming label, function and number
    /// fails, and the result is false.
    /// </summary>
    public bool Program(string label, Function function, string number, ButtonState state)
    {
      return (Program(label, function, number) && Program(state));
    }

    public bool Program(string label, Function function, string number)
    {
      return this.Phone.ProgramButton(this, label, function, number);
    }

    public bool Program(ButtonState state)
    {
      return this.Phone.ProgramButtonState(this, state);
    }

    #endregion // IButton Members

    #region Internal Static Method(s)

    /// <summary>
    /// Returns the parameter string for functions that the phone stores as STR_PhoneApplication
    /// plus a parameter; for any other function it returns empty.
    /// </summary>
    internal static string ConvertFunctionToStringParam(Function function)
    {
      switch (function)
      {
        case Function.CdeSpeedcall:
          return Button.STR_CdeSpeedcall;
        case Function.DssBlf:
          return Button.STR_DssBlf;
        case Function.RecordCall:
          return Button.STR_RecordACall;
        case Function.Secretarial:
          return Button.STR_Secretarial;
      }

      return string.Empty;
    }

    /// <summary>
    /// True for exactly the four functions mapped in ConvertFunctionToStringParam.
    /// </summary>
    internal static bool IsFunctionParamRequired(Function function)
    {
      return (!string.IsNullOrEmpty(Button.ConvertFunctionToStringParam(function)));
    }

    /// <summary>
    /// Maps a function to the name the phone uses. For example, RecordCall is not in the switch but
    /// needs a parameter, so it becomes "PhoneApplication" and its parameter "RecordACall". Any
    /// remaining value falls back to its enum name, which ConvertStringToFunction can parse back.
    /// </summary>
    internal static string ConvertFunctionToString(Function function)
    {
      switch (function)
      {
        case Function.None:
          return string.Empty;

        case Function.Line:
          return Button.STR_Line;

        case Function.OtherLine:
          return Button.STR_OtherLine;

        case Function.PersonalRingGroupPresence:
          return Button.STR_PerGroupPresence;

        case Function.GroupPresence:
          return Button.STR_GroupPresence;

        case Function.Custom:
          return Button.STR_Custom;
      }

      if (Button.IsFunctionParamRequired(function))
      {
        return Button.STR_PhoneApplication;
      }

      return function.ToString();
    }

    /// <summary>
    /// Inverse of ConvertFunctionToString and ConvertFunctionToStringParam: fixed names are matched
    /// ordinally (case-sensitive), and STR_PhoneApplication is resolved by its parameter. For
    /// example ("Line1", x) gives OtherLine, and ("PhoneApplication", "DssBlf") gives DssBlf.
    /// </summary>
    internal static Function ConvertStringToFunction(string functionStr, string functionParamStr)
    {
      if (string.IsNullOrEmpty(functionStr))
      {
        return Function.None;
      }

      if (functionStr.Equals(Button.STR_Line, StringComparison.Ordinal))
      {
        return Function.Line;
      }
      else if (functionStr.Equals(Button.STR_OtherLine, StringComparison.Ordinal))
      {
        return Function.OtherLine;
      }
      else if (functionStr.Equals(Button.STR_PerGroupPresence, StringComparison.Ordinal))
      {
        return Function.PersonalRingGroupPresence;
      }
      else if (functionStr.Equals(Button.STR_Custom, StringComparison.Ordinal))
      {
        return Function.Custom;
      }
      else if (functionStr.Equals(Button.STR_GroupPresence, StringComparison.Ordinal))
      {
        return Function.GroupPresence;
      }
      else if (functionStr.Equals(Button.STR_PhoneApplication, StringComparison.Ordinal))
      {
        if (functionParamStr.Equals(Button.STR_RecordACall, StringComparison.Ordinal))
        {
          return Function.RecordCall;
        }
        else if (functionParamStr.Equals(Button.STR_CdeSpeedcall, StringComparison.Ordinal))
        {
          return Function.CdeSpeedcall;
        }
        else if (functionParamStr.Equals(Button.STR_DssBlf, StringComparison.Ordinal))
        {
          return Function.DssBlf;
        }
        else if (functionParamStr.Equals(Button.STR_Secretarial, StringComparison.Ordinal))
        {
          return Function.Secretarial;
        }

        // A phone application whose parameter is not recognised is treated as having no function.
        return Function.None;
      }

      // Other names are parsed case-insensitively as enum names, so "none" also gives None; any
      // name that Enum.Parse rejects also gives None instead of an exception.
      Function func = Function.None;
      try
      {
        func = (Function)Enum.Parse(typeof(Function), functionStr, true);
      }
      catch
      {
        func = Function.None;
      }
      return func;
    }

    #endregion // Internal Static Method(s)

    #region Private Propert(y|ies)

    private Phone Phone { get; set; }

    #endregion // Private Propert(y|ies)

    #region Internal Constructor(s)

    internal Button(Phone phone, int index, JalriRo.PhoneButton phoneButton)
    {
      if (phone == null)
      {
        throw new ArgumentNullException("phone");
      }
      else if (index < 0)
      {
        throw new ArgumentOutOfRangeException("index");
      }
      else if (phoneButton == null)
      {
        throw new ArgumentNullException("phoneButton");
      }

      // The fields are set directly rather than through the property setters, so building a button
      // never sends anything to the phone.
      this.Phone = phone;

      this.Index = index;
      // ID keeps the phone's own identifier for the key, while Index is the position passed in by
      // the caller.
      this.ID = phoneButton.Index;
      this.IsReadOnly = phoneButton.ReadOnly;
      this.label = phoneButton.Label;
      this.function = Button.ConvertStringToFunction(phoneButton.Function, phoneButton.AssociatedNumber);
      // For parameter functions the AssociatedNumber slot holds the parameter name, not a dial
      // number, so Number starts empty. For example, with function "PhoneApplication" and
      // AssociatedNumber "Secretarial", Function is Secretarial and Number is "".
      this.number = Button.IsFunctionParamRequired(this.function) ? string.Empty : phoneButton.AssociatedNumber;
      // The phone button data supplies no state, so every button starts with None until State is
      // set.
      this.state = ButtonState.None;
    }

    #endregion // Internal Constructor(s)
  }
}
