/*
 * Lets content tell its host window that it wants to close.
 */
using System;

namespace Lorledor.Ui.LorledorWindow
{
    public interface IClosable
    {
        event EventHandler<EventArgs> OnClose;
    }
}
