namespace LansaLin.Utilities.PipeIpc
{
    /// <summary>
    /// Handles an event of a pipe connection, such as its end.
    /// </summary>
    public delegate void ConnectionEventHandler<TRead, TWrite>(NamedPipeConnection<TRead, TWrite> connection)
        where TRead : class
        where TWrite : class;
}
