// A plain stand-in for the Microsoft MultiPoint SDK, a device library that no package registry
// serves. It is not the SDK: the one system mouse stands for the players' mice, its left button
// for mouse 0 and its right button for mouse 1. It holds only the members TheRealMultiMouse calls.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Microsoft.MultiPointSDK
{
    /// <summary>
    /// Thrown when the pointing devices cannot stand for two mice.
    /// </summary>
    public class MultiPointException : Exception
    {
        public MultiPointException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Tells which mouse made a click: 0 or 1.
    /// </summary>
    public class MultiMouseDeviceEventArgs : EventArgs
    {
        internal MultiMouseDeviceEventArgs(int mouseID)
        {
            MouseID = mouseID;
        }

        public int MouseID { get; private set; }
    }

    /// <summary>
    /// A button whose MMouseClick says which mouse clicked it. Only MultiMouseClass raises it.
    /// </summary>
    public class MultiUserButton : Button
    {
        public event EventHandler<MultiMouseDeviceEventArgs> MMouseClick;

        internal void RaiseMMouseClick(int mouseID)
        {
            EventHandler<MultiMouseDeviceEventArgs> handler = MMouseClick;
            if (handler != null)
            {
                handler(this, new MultiMouseDeviceEventArgs(mouseID));
            }
        }
    }

    /// <summary>
    /// Ties each click in the declared window to the mouse that made it.
    /// </summary>
    public class MultiMouseClass
    {
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_RBUTTONUP = 0x0205;

        private Window parent;

        public MultiMouseClass()
        {
            if (System.Windows.Forms.SystemInformation.MouseButtons < 2)
            {
                throw new MultiPointException("The mouse cannot stand for two mice.");
            }
        }

        public void DeclareParentForm(Window window)
        {
            parent = window;
        }

        /// <summary>
        /// Raises MMouseClick on the MultiUserButton under the pointer when a left (mouse 0) or
        /// right (mouse 1) button is released. Messages before DeclareParentForm are ignored.
        /// </summary>
        public void ProcessMessage(System.Windows.Forms.Message message)
        {
            if (parent == null || (message.Msg != WM_LBUTTONUP && message.Msg != WM_RBUTTONUP))
            {
                return;
            }
            DependencyObject hit = parent.InputHitTest(Mouse.GetPosition(parent)) as DependencyObject;
            while (hit != null && !(hit is MultiUserButton))
            {
                // Text in a button can be hit as a ContentElement, which has only a logical parent.
                hit = hit is Visual ? VisualTreeHelper.GetParent(hit) : LogicalTreeHelper.GetParent(hit);
            }
            if (hit != null)
            {
                ((MultiUserButton)hit).RaiseMMouseClick(message.Msg == WM_LBUTTONUP ? 0 : 1);
            }
        }

        // The real SDK draws a cursor for each mouse in place of the system one. This stand-in
        // draws none, so it leaves the system cursor as it is.
        public void HideSystemCursor()
        {
        }

        public void ShowSystemCursor()
        {
        }
    }
}
