/// <summary>One VIP reward: item proto id, count and effect.</summary>
public class AwardItem
{
    public int gift_item;
    public int gift_num;
    public int gift_effect;
}
