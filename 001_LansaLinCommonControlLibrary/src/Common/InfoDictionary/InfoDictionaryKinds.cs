namespace LansaLin.CommonControlLibrary.Common.InfoDictionary
{
    /// <summary>
    /// The kinds of the case information dictionary; each kind is named by its own text.
    /// </summary>
    public static class InfoDictionaryKinds
    {
        /// <summary>
        /// Each value must equal the kind text stored with the dictionary items, because lookups
        /// compare against it. Since these are const, callers compile the value in, so changing one
        /// means rebuilding every caller.
        /// </summary>
        public const string 性别 = "性别";
        public const string 行为特征 = "行为特征";
        public const string 体型 = "体型";
        public const string 身高 = "身高";
        public const string 肤色 = "肤色";
        public const string 体表特征 = "体表特征";
        public const string 上衣款式 = "上衣款式";
        public const string 上衣长度 = "上衣长度";
        public const string 衣领 = "衣领";
        public const string 上衣颜色 = "上衣颜色";
        public const string 上衣特征 = "上衣特征";
        public const string 裤型 = "裤型";
        public const string 裤长 = "裤长";
        public const string 裤子颜色 = "裤子颜色";
        public const string 发型 = "发型";
        public const string 发色 = "发色";
        public const string 眼镜 = "眼镜";
        public const string 帽子 = "帽子";
        public const string 围巾 = "围巾";
        public const string 包 = "包";
        public const string 鞋型 = "鞋型";
        public const string 鞋子颜色 = "鞋子颜色";
        public const string 车辆类型 = "车辆类型";
        public const string 车辆特征 = "车辆特征";
        public const string 车辆分类 = "车辆分类";
        public const string 车牌类型 = "车牌类型";
        public const string 遮挡车牌物品 = "遮挡车牌物品";
        public const string 车辆颜色 = "车辆颜色";
        public const string 车辆行为特征 = "车辆行为特征";
        public const string 车辆属地 = "车辆属地";
        public const string 车辆厂商 = "车辆厂商";
        public const string 贴膜颜色 = "贴膜颜色";
        public const string 物品类别 = "物品类别";
        public const string 物品性质 = "物品性质";
    }
}
