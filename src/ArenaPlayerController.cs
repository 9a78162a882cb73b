/*
 * A unit component that holds a hero's data, its enemy group IDs, and read-only access to its
 * movement, presentation, fight and equipment parts. Initialize stores the enemy groups and loads
 * the hero's data from HeroAttrMgr by ID. Awake hands over to the base setup.
 */
using UnityEngine;

public class ArenaPlayerController : UnitController
{
    private ulong[] enemyGroupID;

    public ulong[] EnemyGroupID { get { return enemyGroupID; } set { enemyGroupID = value; } }

    private HeroData _heroData;
    public HeroData heroData { get { return _heroData; } set { _heroData = value; } }

    protected PlayerCompMovement _mover;
    public PlayerCompMovement mover { get { return _mover; } }

    protected PlayerCompPresent _presenter;
    public PlayerCompPresent presenter { get { return _presenter; } }

    protected PlayerCompFight _fighter;
    public PlayerCompFight fighter { get { return _fighter; } }

    protected PlayerCompEquipment _equipment;
    public PlayerCompEquipment equipment { get { return _equipment; } }

    protected CharacterController _characterController;
    public CharacterController characterController
    {
        // Looked up on first use and cached; if the component is missing, the result is null and
        // the lookup repeats on the next call.
        get
        {
            if (_characterController == null)
            {
                _characterController = this.gameObject.GetComponent<CharacterController>();
            }
            return _characterController;
        }
    }

    protected ulong _playerEntityID;
    public ulong playerEntityID { get { return _playerEntityID; } set { _playerEntityID = value; } }

    public void Initialize(ulong heroID, ulong[] enemyGroupID)
    {
        EnemyGroupID = enemyGroupID;
        heroData = Singleton<HeroAttrMgr>.instance.getHeroData(heroID);
    }

    void Awake()
    {
        _awake();
    }
}
