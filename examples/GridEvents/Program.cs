using System;
using AxMSFlexGridLib;

namespace GridEvents
{
    // Subscribes to an AxMSFlexGrid's events and plays the grid control's part: the control calls the
    // event multicaster, which raises the grid's .NET events and hands back what the handlers changed.
    static class Program
    {
        [STAThread]
        static void Main()
        {
            AxMSFlexGrid grid = new AxMSFlexGrid();
            grid.ClickEvent += (sender, e) => Console.WriteLine("ClickEvent from " + sender.GetType().Name);
            grid.KeyPressEvent += (sender, e) =>
            {
                Console.WriteLine("KeyPressEvent saw '" + (char)e.keyAscii + "'");
                e.keyAscii = (short)char.ToUpper((char)e.keyAscii);
            };

            MSFlexGridLib.DMSFlexGridEvents control = new AxMSFlexGridEventMulticaster(grid);
            control.Click();
            short keyAscii = (short)'m';
            control.KeyPress(ref keyAscii);
            Console.WriteLine("the control got back '" + (char)keyAscii + "'");
        }
    }
}
