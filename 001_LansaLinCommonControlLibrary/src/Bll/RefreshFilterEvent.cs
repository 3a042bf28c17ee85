/*
 * Parameterless callback that ViewFilterBase chains to reapply a collection's filter.
 */
using LansaLin.CommonControlLibrary.Converters;

namespace LansaLin.CommonControlLibrary.Bll
{
    public delegate void RefreshFilterEvent();
}
