/*
 * Provides the drawing toolbar that drives the image panel through four events. Shape buttons
 * raise SharpCreateing, or CancelSharpCreate when the active one is clicked again. The save button
 * raises SharpSaveing, and changes to colour, line type or line size raise SharpParamChanaged.
 * Each event carries a snapshot of the current pen and brush settings. Those settings come from
 * two colour fields set by the colour editors and from whichever tbLineType and tbLineSize items
 * are checked at the time the snapshot is taken. _lastClickBtn remembers the active shape button,
 * so at most one stays checked and a second click on it cancels drawing.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DevExpress.Xpf.Bars;
using AdvancedCCI;
namespace LansaLin.CommonControlLibrary.Views
{
    /// <summary>
    /// 图像处理工具栏
    /// </summary>
    public partial class GisPreviewEditorToolbar : UserControl
    {
        public GisPreviewEditorToolbar()
        {
            InitializeComponent();
        }

        #region 图形绘制

        #region 事件

        /// <summary>
        /// 取消当前绘制图形
        /// </summary>
        public event EventHandler CancelSharpCreate;

        /// <summary>
        /// 绘制图形
        /// </summary>
        public event EventHandler<SharpArgs> SharpCreateing;

        /// <summary>
        /// 保存图形
        /// </summary>
        public event EventHandler<SharpArgs> SharpSaveing;

        /// <summary>
        /// 标绘图形参数改变
        /// </summary>
        public event EventHandler<SharpParamChanageArgs> SharpParamChanaged;

        #endregion 

        /// <summary>
        /// 画笔，线样式
        /// </summary>
        public System.Drawing.Drawing2D.DashStyle LinePen_DashStyle;

        /// <summary>
        /// 画笔，笔触颜色
        /// </summary>
        public System.Drawing.Color LinePen_Color = System.Drawing.Color.Black;

        /// <summary>
        /// 画笔宽度
        /// </summary>
        public float LinePen_Width = 1;

        /// <summary>
        /// 点队列
        /// </summary>
        public List<System.Drawing.PointF> listPoints;

        /// <summary>
        /// Starts transparent, so shapes have no fill until ceFillColor raises ColorChanged.
        /// </summary>
        private System.Drawing.Color _fillBrushColor = System.Drawing.Color.Transparent;

        /// <summary>
        /// 画刷，填充颜色
        /// </summary>
        public System.Drawing.Color FillBrushColor
        {
            get
            {
                return _fillBrushColor;
            }
        }

        private System.Drawing.Color _linePenColor = System.Drawing.Color.Black;

        /// <summary>
        /// 画笔，笔触颜色
        /// </summary>
        public System.Drawing.Color LinePenColor
        {
            get
            {
                return _linePenColor;
            }
        }

        /// <summary>
        /// 画笔，线样式
        /// </summary>
        public System.Drawing.Drawing2D.DashStyle LinePenDashStyle
        {
            // Walks every tbLineType item and skips any that is not a BarCheckItem, is unchecked,
            // or has a Tag that is empty or not an integer. The last item that passes wins. Its
            // Tag number is cast to DashStyle, so Tag "1" gives DashStyle.Dash. If nothing passes,
            // the result stays Solid.
            get
            {
                System.Drawing.Drawing2D.DashStyle result = System.Drawing.Drawing2D.DashStyle.Solid;
                foreach (var item in this.tbLineType.Items)
                {
                    BarCheckItem mi = item as BarCheckItem;
                    if (mi == null)
                    {
                        continue;
                    }

                    if (mi.IsChecked == null)
                    {
                        continue;
                    }

                    if (!mi.IsChecked.Value)
                    {
                        continue;
                    }

                    if (mi.Tag == null)
                    {
                        continue;
                    }

                    if (string.IsNullOrEmpty(mi.Tag.ToString()))
                    {
                        continue;
                    }

                    int _dashStyle;
                    if (!int.TryParse(mi.Tag.ToString(), out _dashStyle))
                    {
                        continue;
                    }

                    result = (System.Drawing.Drawing2D.DashStyle)_dashStyle;
                }

                return result;
            }
        }

        /// <summary>
        /// 画笔，宽度
        /// </summary>
        public int LinePenWidth
        {
            // Starts at 1 and overwrites the result with the Tag of every checked tbLineSize item,
            // so the last checked item wins. Unlike the dash-style getter, every item must be a
            // BarCheckItem with a non-null IsChecked, and checked items need a Tag. A Tag of "3"
            // gives 3. A Tag that does not parse leaves 0, because TryParse writes 0 on failure.
            get
            {
                int result = 1;
                foreach (var item in this.tbLineSize.Items)
                {
                    BarCheckItem mi = item as BarCheckItem;
                    if (mi.IsChecked.Value)
                    {
                        int.TryParse(mi.Tag.ToString(), out result);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Holds the shape button that is currently checked, or null when no shape is being drawn.
        /// ToolbarItem_Click and btnSelect_Click compare it with the clicked button and clear it.
        /// </summary>
        private BarCheckItem _lastClickBtn;

        private void ceFillColor_ColorChanged(object sender, EventArgs e)
        {
            Color _c = this.ceFillColor.Color;
            // Copies the WPF colour channel by channel into a GDI+ colour with the same alpha and
            // RGB, so a half-transparent fill keeps its transparency.
            _fillBrushColor = System.Drawing.Color.FromArgb(_c.A, _c.R, _c.G, _c.B);

            this.ParamChanaged();
        }

        private void ceLineColor_ColorChanged(object sender, EventArgs e)
        {
            Color _c = this.ceLineColor.Color;
            _linePenColor = System.Drawing.Color.FromArgb(_c.A, _c.R, _c.G, _c.B);

            this.ParamChanaged();
        }

        /// <summary>
        /// Any shape click first unchecks the select button. The args are filled from the current
        /// pen and brush settings before the branch. Items with a non-empty Tag toggle drawing
        /// mode. Items without a Tag send their Name as sharpType with IsCreateSharp false.
        /// </summary>
        private void ToolbarItem_Click(object sender, EventArgs e)
        {
            BarCheckItem mi = sender as BarCheckItem;

            if (this.btnSelect.IsChecked == true)
            {
                this.btnSelect.IsChecked = false;
            }

            if (mi != null)
            {
                SharpArgs args = new SharpArgs
                {
                    LinePen_Width = this.LinePenWidth,
                    LinePen_DashStyle = this.LinePenDashStyle,
                    LinePen_Color = this.LinePenColor,
                    FillBrush_Color = this.FillBrushColor
                };

                if (mi.Tag != null && !string.IsNullOrEmpty(mi.Tag.ToString()))
                {
                    // A second click on the active button unchecks it and raises CancelSharpCreate
                    // instead of starting a new shape.
                    if (_lastClickBtn == mi)
                    {
                        mi.IsChecked = false;
                        _lastClickBtn = null;
                        if (this.CancelSharpCreate != null)
                        {
                            this.CancelSharpCreate(mi, EventArgs.Empty);
                        }
                    }
                    else
                    {
                        string tag = mi.Tag.ToString();
                        args.sharpType = mi.Tag.ToString();
                        switch (tag)
                        {
                            // Converts the button's glyph to a GDI+ image, then redraws it at the
                            // same size into a new 16bpp RGB555 bitmap. That bitmap becomes
                            // args.Icon, and both intermediate objects are disposed.
                            case "IconSharp":
                                //将ImageSource(DevExpress中库的图片)转成Image，作为图标
                                System.Drawing.Image _icon = ImageWpfToGDI(mi.Glyph);

                                System.Drawing.Bitmap _icon_new = new System.Drawing.Bitmap(_icon.Width,
                            _icon.Height,
                            System.Drawing.Imaging.PixelFormat.Format16bppRgb555);
                                System.Drawing.Graphics _graphics = System.Drawing.Graphics.FromImage(_icon_new);
                                _graphics.DrawImage(_icon,
                                    0,
                                    0);
                                _graphics.Dispose();
                                args.Icon = _icon_new;
                                args.bCheckMinDistince = false;//【设备标注时】允许点到线的距离为图标宽度
                                _icon.Dispose();
                                break;
                            case "PolygonSharp":
                            case "BezierSharp":
                            case "PenSharp":
                                args.listPoints = new List<System.Drawing.PointF>(); //多边形、Bezier、画笔类型，创建时初始化一个点的队列，用于存储移动时的点
                                break;
                        }
                        // Unchecks the previous shape button before checking this one, so only one
                        // shape button is ever checked.
                        if (this._lastClickBtn != null)
                        {
                            this._lastClickBtn.IsChecked = false;
                            this._lastClickBtn = null;
                        }

                        mi.IsChecked = true;
                        _lastClickBtn = mi;

                        // Raised only after _lastClickBtn and the checked state are updated, so
                        // handlers see the new active button.
                        if (this.SharpCreateing != null)
                        {
                            this.SharpCreateing(mi, args);
                        }
                    }
                }
                else
                {
                    args.sharpType = mi.Name;
                    args.IsCreateSharp = false;

                    if (this.SharpCreateing != null)
                    {
                        this.SharpCreateing(mi, args);
                    }
                }
            }
        }

        /// <summary>
        /// Clears any active shape button and raises CancelSharpCreate with btnSelect as sender. It
        /// is raised even if no shape was active.
        /// </summary>
        private void btnSelect_Click(object sender, EventArgs e)
        {

            if (this._lastClickBtn != null)
            {
                this._lastClickBtn.IsChecked = false;
                this._lastClickBtn = null;
            }
            if (this.CancelSharpCreate != null)
            {
                this.CancelSharpCreate(this.btnSelect, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Behaves like a radio group: the item whose Content text matches the clicked one is
        /// checked and all others are unchecked. If the sender is not a BarCheckItem, every item is
        /// unchecked, and LinePenDashStyle then falls back to Solid.
        /// </summary>
        private void btnLineType_Click(object sender, EventArgs e)
        {
            BarCheckItem mi = sender as BarCheckItem;

            foreach (var item in this.tbLineType.Items)
            {
                BarCheckItem bci = (BarCheckItem)item;
                if (mi != null && mi.Content.ToString() == bci.Content.ToString())
                {
                    bci.IsChecked = true;
                }
                else
                {
                    bci.IsChecked = false;
                }
            }

            // Raised after the checked states change, so the dash style read into the event args
            // is the newly chosen one.
            this.ParamChanaged();
        }

        private void btnLineSize_Click(object sender, EventArgs e)
        {
            BarCheckItem mi = sender as BarCheckItem;

            // Matches by Tag rather than Content. Items with a null Tag are always unchecked.
            foreach (var item in this.tbLineSize.Items)
            {
                BarCheckItem bci = (BarCheckItem)item;
                if (mi != null && mi.Tag != null && bci.Tag != null && mi.Tag.ToString() == bci.Tag.ToString())
                {
                    bci.IsChecked = true;
                }
                else
                {
                    bci.IsChecked = false;
                }
            }

            this.ParamChanaged();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The args are built even when nothing subscribes. sharpType is set to the save
            // button's Name and IsCreateSharp to false, which separates a save from shape
            // creation.
            SharpArgs args = new SharpArgs
            {
                LinePen_Width = this.LinePenWidth,
                LinePen_DashStyle = this.LinePenDashStyle,
                LinePen_Color = this.LinePenColor,
                FillBrush_Color = this.FillBrushColor
            };

            if (this.SharpSaveing != null)
            {
                args.sharpType = this.btnSave.Name;
                args.IsCreateSharp = false;

                SharpSaveing(this.btnSave, args);
            }
        }

        #endregion

        #region 缩放

        /// <summary>
        /// 设置编辑框显示比例
        /// </summary>
        /// <param name="newZoomIndexBy1000"></param>
        public void OnPercentAddChanaged(int newZoomIndexBy1000)
        {
        }

        #endregion 


        /// <summary>
        /// WPF图片转换为GID图片
        /// </summary>
        /// <param name="image">图片</param>
        /// <returns>GID格式图片</returns>
        private System.Drawing.Image ImageWpfToGDI(ImageSource image)
        {
            // Encodes the cloned source as BMP into memory and decodes it again with GDI+. The
            // source must be a BitmapSource, because the cast below otherwise yields null for the
            // frame.
            ImageSource imageSource = image.Clone();
            using (MemoryStream outStream = new MemoryStream())
            {
                BmpBitmapEncoder enc = new BmpBitmapEncoder();
                enc.Frames.Add(BitmapFrame.Create(imageSource as BitmapSource));
                enc.Save(outStream);
                outStream.Flush();
                // The stream is disposed when the using block ends, but GDI+ Image.FromStream
                // needs its stream kept open for the life of the image. The decoded image is
                // copied into a new Bitmap, so the returned image does not depend on the stream.
                using (System.Drawing.Image _streamImage = System.Drawing.Image.FromStream(outStream))
                {
                    return new System.Drawing.Bitmap(_streamImage);
                }
            }
        }

        /// <summary>
        /// 参数改变事件
        /// </summary>
        private void ParamChanaged()
        {
            // Builds the snapshot only when a subscriber exists. It reads all four current
            // settings on every change, not just the one that changed.
            if (this.SharpParamChanaged != null)
            {
                SharpParamChanageArgs args = new SharpParamChanageArgs
                {
                    LinePen_Width = this.LinePenWidth,
                    LinePen_DashStyle = this.LinePenDashStyle,
                    LinePen_Color = this.LinePenColor,
                    FillBrush_Color = this.FillBrushColor
                };
                this.SharpParamChanaged(this, args);
            }
        }
    }
}
