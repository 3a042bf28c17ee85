using System.Windows;

/// <summary>
/// 翻页事件参数
/// </summary>
public class PageChangedEventArgs : RoutedEventArgs
{
    /// <summary>
    /// Fields are set only in the constructor and exposed read-only, so one instance describes a
    /// single page change and cannot be altered by handlers along the route.
    /// </summary>
    private int _OldPage;
    private int _NewPage;
    private int _TotalPages;
    private int _pageSize;

    /// <summary>
    /// 原来的页序号
    /// </summary>
    public int OldPage
    {
        get { return _OldPage; }
    }

    /// <summary>
    /// 新的页序号
    /// </summary>
    public int NewPage
    {
        get { return _NewPage; }
    }

    /// <summary>
    /// 总页数
    /// </summary>
    public int TotalPages
    {
        get { return _TotalPages; }
    }

    /// <summary>
    /// 每页大小
    /// </summary>
    public int PageSize
    {
        get { return _pageSize; }
    }

    /// <summary>
    /// 初始化实例
    /// </summary>
    /// <param name="EventToRaise">路由事件</param>
    /// <param name="OldPage">原来的页序号</param>
    /// <param name="NewPage">新的页序号</param>
    /// <param name="TotalPages">总页数</param>
    /// <param name="pageSize">每页大小</param>
    public PageChangedEventArgs(RoutedEvent EventToRaise, int OldPage, int NewPage, int TotalPages, int pageSize) : base(EventToRaise)
    {
        // Values are stored exactly as passed; no check is made that NewPage lies within
        // TotalPages or that pageSize is positive, so handlers must not assume a valid range.
        _OldPage = OldPage;
        _NewPage = NewPage;
        _TotalPages = TotalPages;
        _pageSize = pageSize;
    }
}
