/*
 * Carries whether Start may be enabled; the model sets it true only when a default firmware was
 * found.
 */
using System;

namespace Nokia.CareSuite.PlugIns.OmsiRefurbish
{
    class RefurbishAvailableChangedEventArgs : EventArgs
    {
        public RefurbishAvailableChangedEventArgs(bool available)
        {
            this.IsRefurbishAvailable = available;
        }

        public bool IsRefurbishAvailable { get; private set; }
    }
}
