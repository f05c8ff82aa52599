/*
 * Keeps a configuration flag and a configuration type, and notifies subscribers when the type is
 * assigned. The ConfType setter stores the value first, then raises ConfStatusChanged with event
 * args that carry the new value. Setting ConfFlag raises nothing.
 */
using System;

namespace ZENVATRA
{
    public class ClsConfStatusEventArgs : EventArgs
    {
        public ClsComLib.ConfType ConfType;
    }

    public class ClsConfStatus
    {
        public delegate void ConfStatusChangeHandler(object sender, ClsConfStatusEventArgs e);
        public event ConfStatusChangeHandler ConfStatusChanged;

        private bool confFlag;
        private ClsComLib.ConfType confType;

        public bool ConfFlag
        {
            set { confFlag = value; }
            get { return confFlag; }
        }

        public ClsComLib.ConfType ConfType
        {
            set 
            { 
                confType = value;
                ClsConfStatusEventArgs confStatusEventArgs = new ClsConfStatusEventArgs();
                confStatusEventArgs.ConfType = ConfType;
                // Raised on every assignment, even when the value is unchanged. Nothing happens if
                // no handler is subscribed.
                ConfStatusChanged?.Invoke(this, confStatusEventArgs);
            }
            get { return confType; }
        }

        public ClsConfStatus()
        {
            confFlag = false;
            confType = ClsComLib.ConfType.None;
        }
    }
}
