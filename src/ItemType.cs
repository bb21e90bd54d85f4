public enum ItemType
{
    None,
    //普通零件
    Normal,
    //提示零件
    Tip,
    //组合
    Combi,
    //拆分
    Split,
    //拆卸之后的零件
    BagPop,
}
