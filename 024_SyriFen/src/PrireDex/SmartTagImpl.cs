using System.Runtime.InteropServices;
using AddinExpress.SmartTag;

namespace PrireDex {
    // The COM classes that SmartTagRegister names to Office as this module's recognizer and
    // action; the smart-tag library does the work behind them, on a SmartTagModule of their own.
    [ComVisible(true), ProgId("PrireDex.SmartTagRecognizerImpl"), Guid("C3E3F23A-2CC3-4D3C-A87E-803565866187")]
    public class SmartTagRecognizerImpl : ADXSmartTagRecognizerImpl {
        public SmartTagRecognizerImpl() : base(new SmartTagModule()) {
        }
    }

    [ComVisible(true), ProgId("PrireDex.SmartTagActionImpl"), Guid("3A3EC1E8-2BB2-45C8-8C9A-C61553DAB6A9")]
    public class SmartTagActionImpl : ADXSmartTagActionImpl {
        public SmartTagActionImpl() : base(new SmartTagModule()) {
        }
    }
}
