/*
 * Abstract message sink; an exception is printed as its ToString text.
 */
using System;

namespace WMS
{
    public abstract class Printer
    {
        public abstract void Print(string msg);
        public virtual void Print(Exception ex) => Print(ex.ToString());
    }
}
