
    /// <summary>
    /// Wraps the current player's runtime stats around a ProtoPlayerInfo record and keeps them in
    /// sync with DataManager, the main player and the fight panel. The constructor takes the
    /// starting HP and delirious values from DataManager.playerAttr and writes the maximum values
    /// back into the record. The setters of currentHp, currentDelirious, useCount and
    /// additionUseCount push each change outward: to the main player, to DataManager for saving, to
    /// the panelFight sliders, or as an OnUseCountConsume event. For this reason UnitManager's main
    /// player must exist before these setters run.
    /// </summary>
    public class PlayerData
    {
        private int _currentHp;
        private int _currentDelirious;
        private int _deliriousCount;
        private int _comboCount;
        /// <summary>
        /// Defaults to 3, the same number as the entries in PlayerAnimationInfo.comboList.
        /// </summary>
        private int _maxComboCount = 3;
        private ProtoPlayerInfo _selfData;
        private ProtoitemMessage currentWeapon;
        private int _weaponInsID;
        private int _useCount;
        private int _additionUseCount;
        

        /// <summary>
        /// Looks the record up by proto id in ProtoPlayerInfoMgr, then chains to the record
        /// constructor.
        /// </summary>
        public PlayerData(int protoID) : this(Singleton<ProtoManager>.instance.ProtoPlayerInfoMgr.get(protoID))
        {
        }

        public PlayerData(ProtoPlayerInfo playerdata)
        {
            _selfData = playerdata;
            
            _currentHp = Singleton<DataManager>.instance.playerAttr.hpValue;
            
            // Must stay before the playerAttr reads below, which copy their values after this call
            // has run.
            ioo.dataManager.playerAttr.CacluleLateMp(ioo.dataManager.GetLocalMp());
            // delirious reset for different scenes
            _currentDelirious = Singleton<DataManager>.instance.playerAttr.mpValue;
            _deliriousCount = Singleton<DataManager>.instance.playerAttr.mpVlaueCount;
            _selfData.maxDeliriousCount = Singleton<DataManager>.instance.playerAttr.mpMax;
            // currentHp later reads maxHp from the record to choose the saved HP after a death.
            _selfData.maxHp = Singleton<DataManager>.instance.playerAttr.hpMax;
            
            // Only in scene 101011, the DataManager delirious value and count are set to
            // maxDelirious and mpMax.
            if(Singleton<SceneManager>.instance.currentSceneId == 101011) {
                Singleton<DataManager>.instance.SetCurDelirious(_selfData.maxDelirious);
                Singleton<DataManager>.instance.SetCurDeliriouCount(Singleton<DataManager>.instance.playerAttr.mpMax);
            }
        }

        /// <summary>
        /// 当前血量
        /// </summary>
        public int currentHp
        {
            get { return _currentHp; }
            set
            {
                // offset is the signed change before clamping: going from 30 to 50 gives 20, and
                // setting 10 to -5 gives -15 even though HP stops at 0. The HP slider receives
                // this raw change.
                int offset = value - _currentHp;
                _currentHp = value;
                if (_currentHp <= 0)
                {
                    _currentHp = 0;
                }

                Singleton<UnitManager>.instance._mainPlayer.SetHp();
                // save hp after battle / change scene
                if(Singleton<SceneManager>.instance.currentSceneId == 101011) {
                    // The saved HP is never 0. After a death it is full maxHp in scene 101011 and
                    // 20% of maxHp elsewhere, truncated, so maxHp 99 saves 19.
                    Singleton<DataManager>.instance.SetPlayerHp(_currentHp == 0 ? _selfData.maxHp : _currentHp);
                } else {
                    Singleton<DataManager>.instance.SetPlayerHp(_currentHp == 0 ? (int)(_selfData.maxHp*0.2f) : _currentHp);
                }
                Singleton<panelFight>.instance.UpdateHPSlider(offset);
            }
        }

        /// <summary>
        /// 当前武器实例ID
        /// </summary>
        public int weaponInsID
        {
            get { return _weaponInsID; }
            set { _weaponInsID = value; }
        }

        /// <summary>
        /// 当前狂暴
        /// </summary>
        public int currentDelirious
        {
            get { return _currentDelirious; }
            set
            {
                _currentDelirious = value;
                // Mirrors the value into playerAttr.mpValue, the field the constructor reads, so a
                // new PlayerData starts from the latest value.
                Singleton<DataManager>.instance.playerAttr.mpValue = _currentDelirious;
                Singleton<panelFight>.instance.UpdateDelirious(Singleton<UnitManager>.instance._mainPlayer.setDeliriousType);
            }
        }

        /// <summary>
        /// 狂暴进度数量
        /// </summary>
        public int deliriousCount
        {
            get { return _deliriousCount; }
            set { _deliriousCount = value; }
        }

        /// <summary>
        /// 得分combo数
        /// </summary>
        public int comboCount
        {
            get { return _comboCount; }
            set { _comboCount = value; }
        }

        /// <summary>
        /// 最大combo数
        /// </summary>
        public int maxComboCount
        {
            get { return _maxComboCount; }
            set { _maxComboCount = value; }
        }

        /// <summary>
        /// 玩家属性数据
        /// </summary>
        public ProtoPlayerInfo selfData
        {
            get { return _selfData; }
            set { _selfData = value; }
        }

        /// <summary>
        /// 使用物品计数
        /// </summary>
        public int useCount
        {
            get { return _useCount; }
            set
            {
                _useCount = value;
                // Both use counters raise the same event with the main player's SelfData, so
                // listeners can't tell which counter changed.
                Singleton<EventSystemManager>.instance.ExcuteEvent("OnUseCountConsume",Singleton<UnitManager>.instance._mainPlayer.SelfData);
            }
        }
        
        /// <summary>
        /// 额外使用次数
        /// </summary>
        public int additionUseCount
        {
            get { return _additionUseCount; }
            set
            {
                _additionUseCount = value;
                Singleton<EventSystemManager>.instance.ExcuteEvent("OnUseCountConsume",Singleton<UnitManager>.instance._mainPlayer.SelfData);
            }
        
        }
        public ProtoitemMessage CurrentWeapon
        {
            get
            {
                return currentWeapon;
            }
            set
            {
                UnityEngine.Debug.LogWarning(string.Format("当前装备武器 ：{0}", value.name));
                currentWeapon = value;
            }
        }
    }
