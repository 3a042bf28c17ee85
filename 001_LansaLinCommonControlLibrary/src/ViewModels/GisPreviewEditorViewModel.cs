/*
 * Empty view model deriving from DevExpress ViewModelBase, adding no members of its own.
 */
using DevExpress.Mvvm;

namespace LansaLin.CommonControlLibrary.ViewModels
{
    public class GisPreviewEditorViewModel: ViewModelBase
    {
    }
}
