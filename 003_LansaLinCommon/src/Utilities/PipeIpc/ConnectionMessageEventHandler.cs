namespace LansaLin.Utilities.PipeIpc
{
    /// <summary>
    /// Handles a message that arrived on a pipe connection.
    /// </summary>
    public delegate void ConnectionMessageEventHandler<TRead, TWrite>(NamedPipeConnection<TRead, TWrite> connection, TRead message)
        where TRead : class
        where TWrite : class;
}
