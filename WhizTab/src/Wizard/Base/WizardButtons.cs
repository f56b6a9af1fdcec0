
using System;

namespace WhizTab.Wizard.Base
{
    /// <summary>
    /// Wizard buttons that a page enables; any left out are disabled.
    /// </summary>
    [Flags]
    public enum WizardButtons
    {
        None = 0x00,
        Back = 0x01,
        Next = 0x02,
        Finish = 0x04
    }
}
