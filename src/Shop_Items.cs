/// <summary>
/// Shop packs bought by the player; all stay false unless a purchase sets them.
/// </summary>
[System.Serializable]
public class Shop_Items
{
    public bool unlocked_military_pack;
    public bool unlocked_hitech_pack;
    public bool unlocked_technology_pack;
}
