/*
 * Holds the text, tooltip and icon for two search buttons and swaps tooltips and icons between
 * them according to ButtonIsCheck. ChangeDefaultItem only reads the flag, so a caller sets
 * ButtonIsCheck first and then calls it. Every assignment here gives both buttons the same text.
 * All properties notify bindings through the DevExpress GetProperty and SetProperty helpers.
 */
using DevExpress.Mvvm;

namespace  LansaLin.CommonControlLibrary.ViewModels
{
    public class SearchButton : ViewModelBase
    {
        /// <summary>
        /// 构造注释项
        /// </summary>
        public SearchButton()
        {
            // Starts checked, but the default button's tooltip names both modes, unlike the
            // single-mode tooltip ChangeDefaultItem gives it in the checked state.
            ButtonIsCheck = true; //默认是选中的

            ButtonSearchDefaultText = "搜索";
            ButtonSearchDefaultToolTip = "仅显示镜头 搜索结果带目录结构";
            // Icons are WPF pack URIs into the Images folder of the LansaLin.CommonControlLibrary
            // assembly.
            ButtonSearchDefaultIcon = "/LansaLin.CommonControlLibrary;component/Images/Search.png";


            ButtonSearchText = "搜索";
            ButtonSearchToolTip = "仅显示镜头";
            ButtonSearchIcon = "/LansaLin.CommonControlLibrary;component/Images/DefaultSearch.png";
        }

        public void ChangeDefaultItem()
        {
            // When checked, the default button gets Search.png with the directory-structure
            // tooltip and the other button gets DefaultSearch.png with the cameras-only tooltip;
            // unchecked swaps the two sets.
            if(ButtonIsCheck == true)
            {
                ButtonSearchDefaultText = "搜索";
                ButtonSearchDefaultToolTip = "搜索结果带目录结构";
                ButtonSearchDefaultIcon = "/LansaLin.CommonControlLibrary;component/Images/Search.png";


                ButtonSearchText = "搜索";
                ButtonSearchToolTip = "仅显示镜头";
                ButtonSearchIcon = "/LansaLin.CommonControlLibrary;component/Images/DefaultSearch.png";
            }
            else
            {
                ButtonSearchDefaultText = "搜索";
                ButtonSearchDefaultToolTip = "仅显示镜头";
                ButtonSearchDefaultIcon = "/LansaLin.CommonControlLibrary;component/Images/DefaultSearch.png";


                ButtonSearchText = "搜索";
                ButtonSearchToolTip = "搜索结果带目录结构";
                ButtonSearchIcon = "/LansaLin.CommonControlLibrary;component/Images/Search.png";
            }
        }

        /// <summary>
        ///  默认按钮，切换时的内容
        /// </summary>
        public string ButtonSearchDefaultText
        {
            get { return GetProperty(() => ButtonSearchDefaultText); }
            set { SetProperty(() => ButtonSearchDefaultText, value); }
        }

        public string ButtonSearchDefaultToolTip
        {
            get { return GetProperty(() => ButtonSearchDefaultToolTip); }
            set { SetProperty(() => ButtonSearchDefaultToolTip, value); }
        }

        public string ButtonSearchDefaultIcon
        {
            get { return GetProperty(() => ButtonSearchDefaultIcon); }
            set { SetProperty(() => ButtonSearchDefaultIcon, value); }
        }


        /// <summary>
        /// 默认 按钮,默认的内容
        /// </summary>
        public string ButtonSearchText
        {
            get { return GetProperty(() => ButtonSearchText); }
            set { SetProperty(() => ButtonSearchText, value); }
        }

        public string ButtonSearchToolTip
        {
            get { return GetProperty(() => ButtonSearchToolTip); }
            set { SetProperty(() => ButtonSearchToolTip, value); }
        }

        public string ButtonSearchIcon
        {
            get { return GetProperty(() => ButtonSearchIcon); }
            set { SetProperty(() => ButtonSearchIcon, value); }
        }



        /// <summary>
        /// 记录选中的标记
        /// </summary>
        public bool ButtonIsCheck
        {
            // Setting this alone changes no text or icon; ChangeDefaultItem must be called
            // afterwards.
            get { return GetProperty(() => ButtonIsCheck); }
            set { SetProperty(() => ButtonIsCheck, value); }
        }

    }
}
