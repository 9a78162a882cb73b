using LitJson;
// 自动生成的剧情表数据对象


public class Protostory_content
{
    /// <summary>
    /// Unique key of the table; duplicates fail the load.
    /// </summary>
    public int id;
    public int content_id;
    public int rolename_id;
    public int leftpicture_id;
    public int rightpicture_id;
    public int dark;
    public int camera_shake;
    public int speed;
}
