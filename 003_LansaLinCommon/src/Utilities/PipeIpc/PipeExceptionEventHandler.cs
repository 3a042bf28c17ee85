using System;

namespace LansaLin.Utilities.PipeIpc
{
    /// <summary>
    /// Handles an exception raised on a pipe's own thread.
    /// </summary>
    public delegate void PipeExceptionEventHandler(Exception exception);
}
