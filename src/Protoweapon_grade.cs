/*
 * One weapon_grade.txt row: an integer grade and four float columns.
 */
using LitJson;


// 自动生成的武器等阶配置表数据对象


public class Protoweapon_grade
{
    public int grade;
    public float money_radio;
    public float be_eat_radio;
    public float money_treasure;
    public float be_eat_treasure;
}
