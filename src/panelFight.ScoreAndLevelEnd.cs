/*
 * Runs the fight panel's scoring and end-of-level flow. It redraws the boss's multi-bar health
 * display and maps hero IDs to their four buttons. Points go through SetScore, which filters by
 * the level's score types, then to _calculateScore, which takes per-type parameters from the score
 * table, divides by level difficulty, reports to panelFightFunction and updates the label through
 * _addScoreFunc. CalculateScoreWhenFinishLevel awards the end scores, freezes time and raises
 * flags that the two per-frame methods act on: one eases Time.timeScale back to 1 along a curve,
 * the other shows the win panel and resets the camera after delays. SetEndLevelData is guarded by
 * _bGameLevelIsEnd; it builds a key/value result list, snapshots pre-level role and hero stats,
 * and sends the result to the server.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public partial class panelFight : Singleton<panelFight>
{
	#region variable member


	#endregion

	#region normal function

	//BOSS血条刷新
	public void RefreshUI_BossHP()
	{
		// 计算boss血条，根据boss血量和配置计算

		// 根据配置和boss血量计算
		bossHpEachGroupValue = BossController.npcLocalData.maxHP / BossController.npcInfo.hp_num;
		// The slider draws the top bar, so only hp_num - 1 group icons stand for the bars beneath
		// it. For example, maxHP 3000 with hp_num 3 gives 1000 per bar and two icons.
		bossHpGroupNum = BossController.npcInfo.hp_num - 1;
		// The current bar starts full and is then reduced by any damage that does not fill a whole
		// bar.
		bossHpGroupCurrentValue = bossHpEachGroupValue;
		// Every icon is enabled first, so each refresh rebuilds the display from the boss's
		// current HP and not from the last refresh.
		for(int i = 0; i<bossHpGroupNum; i++)
		{
			_listBossHPGroupIcon[i].SetActive(true);
		}
		// This is the damage dealt so far: maxHP 3000 with curHp 1700 gives 1300.
		int curBossHPValue = BossController.npcLocalData.maxHP - BossController.npcLocalData.curHp;

		// Whole bars lost, by integer division: 1300 / 1000 = 1.
		int i_curBossHPGroup = curBossHPValue / bossHpEachGroupValue;

		if (i_curBossHPGroup > 0)
		{
			// Each lost bar hides the highest remaining icon and lowers bossHpGroupNum. The >= 0
			// check keeps the icon index from going negative once every bar is spent.
			for (int i = i_curBossHPGroup - 1; i >= 0; i--)
			{
				bossHpGroupNum -= 1;
				if (bossHpGroupNum >= 0)
				{
					_listBossHPGroupIcon[bossHpGroupNum].SetActive(false);
				}
			}

			// 1 - 剩下的血量，2 - 当前票剩余之
			int i_tmpRemainder = curBossHPValue - i_curBossHPGroup * bossHpEachGroupValue;
			// Damage past the last whole bar comes off the current bar: 1300 - 1 * 1000 = 300,
			// which leaves 700 of 1000, so the slider reads 0.7.
			bossHpGroupCurrentValue -= i_tmpRemainder;
		}
		else if (i_curBossHPGroup == 0)
		{
			// No full bar is lost yet, so all of the damage comes off the top bar.
			bossHpGroupCurrentValue -= curBossHPValue;
		}

		// 当前票 / 每票总血量 = BOSS真正血量
		BossCurHpSlider.value = (float)bossHpGroupCurrentValue / (float)bossHpEachGroupValue;

		// 小于0表示没砍的时候，当前票就是1，只有一票
		if (bossHpGroupNum >= 0)
		{
			// The current bar's sprite is chosen by how many bars remain under it, and the
			// background's sprite by one less. Each layer therefore shows the bar that will appear
			// next.
			curBossHP.spriteName = sliderList[bossHpGroupNum];
		}
		// 到最后一票了，就把底框也去掉，用于显示
		if (bossHpGroupNum > 0)
		{
			sliderBg.spriteName = sliderList[bossHpGroupNum-1];
		}
		else
		{
			// This method never turns the background back on.
			sliderBg.gameObject.SetActive(false);
		}
	}

	// 播放最后一个特效，倒计时
	public void ShowTimeUpEffect()
	{
	}

	// 最后一个特效播放完成
	public void TimeUpEffectEnd(GameObject effectObj)
	{
		effectObj.SetActive(false);

		// The level ends as completed (perfect value 1) only when the current level's table row
		// has timeUp equal to 1. Otherwise the effect is just hidden.
		Protoinstance_level levelInfo = ioo.protoManager.Protoinstance_levelMgrTable.get(ioo.gameLevelMgr.CurrentGameLevelID);
		if (levelInfo.timeUp == 1)
		{
			SetEndLevelData(1);
		}
	}

	// 获得可用英雄的头像
	public List<GameObject> GetAliveHeroBtn(UInt64 heroID = 0)
	{
		List<GameObject> ListBtn = new List<GameObject>();

		// Slots 1 to 4 map to ListHeroButtons[0] to [3] by matching stored hero IDs. With heroID 0
		// the list gets one button for each alive ID that matches a slot, in ListAliveHeroID
		// order. With any other ID it holds at most one button, and it is empty when the ID
		// matches no slot.
		if (heroID == 0)
		{
			// These are separate ifs, not else-ifs, so an alive ID that several slots share adds
			// each of their buttons.
			foreach (UInt64 alive_heroID in ListAliveHeroID)
			{
				if (alive_heroID == _heroID_1)
				{
					ListBtn.Add(ListHeroButtons[0]);
				}
				if (alive_heroID == _heroID_2)
				{
					ListBtn.Add(ListHeroButtons[1]);
				}
				if (alive_heroID == _heroID_3)
				{
					ListBtn.Add(ListHeroButtons[2]);
				}
				if (alive_heroID == _heroID_4)
				{
					ListBtn.Add(ListHeroButtons[3]);
				}
			}
		}
		else
		{
			if (heroID == _heroID_1)
			{
				ListBtn.Add(ListHeroButtons[0]);
			}
			else if (heroID == _heroID_2)
			{
				ListBtn.Add(ListHeroButtons[1]);
			}
			else if (heroID == _heroID_3)
			{
				ListBtn.Add(ListHeroButtons[2]);
			}
			else if (heroID == _heroID_4)
			{
				ListBtn.Add(ListHeroButtons[3]);
			}
		}

		return ListBtn;
	}

	// 获得怒气值满了那个英雄的按钮
	public GameObject GetAngryHeroBtn(UInt64 heroID)
	{
		// This uses the same slot lookup for a single hero.
		if (heroID == _heroID_1)
		{
			return ListHeroButtons[0];
		}
		else if (heroID == _heroID_2)
		{
			return ListHeroButtons[1];
		}
		else if (heroID == _heroID_3)
		{
			return ListHeroButtons[2];
		}
		else if (heroID == _heroID_4)
		{
			return ListHeroButtons[3];
		}
		// The caller gets null when the ID is in no slot and must check for it.
		return null;
	}
	
	// 界面内特效播放完成
	public void UIEffectEnd_Reset(GameObject obj)
	{
		// 把特效隐藏
		obj.SetActive(false);
		// 恢复Tween初始状态
		resetTween(obj);
		// 重置特效播放方法
		resetEffect(obj);



		// 如果是死亡，要播报全灭
		if (obj == Effect_Death_All)
		{
			// The all-dead effect is matched by reference, but the first-hint effects below are
			// matched by GameObject name, so any object with the same name also matches.
			showAllHeroDeadHint();
		}
		
		// 切换人物
		if (obj.name == EffectFirstHint_A02.name && !begin_chenge)
		{
			// begin_chenge is set only when the main player is not hero 2. While it stays set,
			// later A02 hints skip the change-hero guide. If the player already is hero 2, the
			// flag stays false and the UI is only restored.
			if(Singleton<UnitManager>.instance.mainPlayer.playerEntityID != _heroID_2)
			{
				begin_chenge  = true;
				SetChangeHeroGuide(changeHeroA2, 11, 1, 10204);
			}			
			setPanelFightUIState(true);

		}
		// 切换人物
		else if (obj.name == EffectFirstHint_A03.name)
		{
			setPanelFightUIState(true);

		}
		// 切换人物
		else if (obj.name == EffectFirstHint_A04.name)
		{
			setPanelFightUIState(true);
		}		
	}
	public void  SetChangeHeroGuide(bool changeHero,int guideStep,int heroIndex,int sceneid)
	{
	}

	// 显示全灭阵亡播报
	void showAllHeroDeadHint()
	{
	}


	// 判断我方是否全灭的逻辑，发现全灭显示它
	public void judgeAllHeroDead()
	{
	}

	//限时任务掉落神器，播放特效及显示UI信息
	public void ShowDropSpecialItemEffect(int protoID)
	{
		// Both children are found by fixed paths under Effect/Back, so renaming or moving Icon or
		// ItemNameSongti breaks these lookups.
		UISprite iconSprite = EffectDropSpecialItem.transform.Find("Effect/Back/Icon").gameObject.GetComponent<UISprite>();
		UILabel itemNameLabel = EffectDropSpecialItem.transform.Find("Effect/Back/ItemNameSongti").gameObject.GetComponent<UILabel>();

		// The item's atlas, icon and name come from the item table row for protoID, and the effect
		// is shown only after all three are set.
		ProtoItemInfo tempItem = ioo.protoManager.ProtoItemInfoMgrTable.get(protoID);

		iconSprite.atlas = ioo.uiManager.GetAtlasResource(tempItem.atlas);
		iconSprite.spriteName = tempItem.icon;
		itemNameLabel.text = tempItem.name;

		EffectDropSpecialItem.SetActive(true);

		iconSprite = null;
	}

	//限时任务追踪黑炎杭魔菟成功，播放特效
	public void ShowKillFireDarkMolingEffect()
	{
		// Stopping the count flag and the joystick holds the timer and input still while the
		// success popup waits for its OK button.
		_bCountTime = false;
		EffectKillFireDarkMolingSuccess.SetActive(true);
		ioo.uiManager.activateJoyStick(false, true);
	}

	public void OnOkBtn_KillFireDarkMoling()
	{
		EffectKillFireDarkMolingSuccess.SetActive(false);
		// Pressing OK hides the popup and ends the level as completed, through the same once-only
		// path as the timer effect.
		SetEndLevelData(1);
	}

	// 初始化当前关卡的分数类型
	private void _setCurrentLevelScoreType()
	{
		List<int> levelScoreType = _levelData.score_type;

		// A single entry 0 means no type scores, and a single entry 100 means every type scores.
		// In a longer list, 0 and 100 are plain types that SetScore matches one by one.
		if (levelScoreType.Count == 1)
		{
			if (levelScoreType[0] == 0)
			{
				// 不掉分
				_bNoScoreType = true;
			}
			else if (levelScoreType[0] == 100)
			{
				// 所有类型都掉分
				_bAllScoreType = true;
			}
		}
		// The list is stored in every case, but SetScore reads it only when neither flag is set.
		_listScoreType = levelScoreType;
	}

	/// <summary>
	/// UI显示的，分数增加
	/// </summary>
	/// <param name="score">分数.</param>
	private void _addScoreFunc(int score)
	{
		// The total is floored at zero, so a penalty larger than the current total leaves 0 and
		// not a negative value.
		_currentScore = _currentScore + score;
		if (_currentScore <= 0)
		{
			_currentScore = 0;
		}

		ScoreLabel.text = string.Format("{0:D}", (int)_currentScore);

		if (_currentScore >= 3000 && FirstScore)
		{
			FirstScore = false;
		}

		// A gain replays the scale tween, and a loss replays the position and colour tweens. Each
		// tween is reset to its start before it is enabled, so it plays from the beginning even if
		// it was mid-play.
		if (score>0)
		{
			ScoreLabel.gameObject.GetComponent<TweenScale>().ResetToBeginning();
			ScoreLabel.gameObject.GetComponent<TweenScale>().enabled = true;
		}
		else
		{
			ScoreLabel.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
			ScoreLabel.gameObject.GetComponent<TweenPosition>().enabled = true;

			ScoreLabel.gameObject.GetComponent<TweenColor>().ResetToBeginning();
			ScoreLabel.gameObject.GetComponent<TweenColor>().enabled = true;
		}
	}

	/// <summary>
	/// 为当前完成的操作赋分，UI会显示的
	/// </summary>
	/// <param name="scoreType"></param>
	/// <param name="paramNum"></param>
	/// <param name="scoreParam"></param>
	/// <param name="killCount">计算分数的怪物数量</param>
	public void SetScore(int scoreType, int paramNum = 1, int killCount = 0, float scoreParam = 1)
	{
		// 不掉分
		if (_bNoScoreType)
		{
			// When the no-score flag is set, every call returns here and nothing is reported to
			// AddScore.
			return;
		}
		
		// 全部掉分
		if (_bAllScoreType)
		{
			_calculateScore(scoreType, paramNum, killCount, scoreParam);
		}
		else
		{
			// 本关特殊分数类型
			foreach (int protoScore in _listScoreType)
			{
				// The break keeps a type that is listed twice from scoring twice.
				if (protoScore == scoreType)
				{
					_calculateScore(scoreType, paramNum, killCount, scoreParam);
					break;
				}
			}
		}
	}

	// 计算分数
	private void _calculateScore(int scoreType, int paramNum=1,int killCount = 0, float scoreParam = 1)
	{
		int score = 0;
		// The score table row for scoreType supplies up to six parameters, and each case below
		// picks the ones it uses.
		int param1 = ioo.protoManager.ProtoScoreMgrTabel.get(scoreType).param1;
		int param2 = ioo.protoManager.ProtoScoreMgrTabel.get(scoreType).param2;
		int param3 = ioo.protoManager.ProtoScoreMgrTabel.get(scoreType).param3;
		int param4 = ioo.protoManager.ProtoScoreMgrTabel.get(scoreType).param4;
		int param5 = ioo.protoManager.ProtoScoreMgrTabel.get(scoreType).param5;
		int param6 = ioo.protoManager.ProtoScoreMgrTabel.get(scoreType).param6;

		switch (scoreType)
		{
			// 个体死亡
			case 1:
				// Cases 1 to 5 and 7 to 9 scale param1 by scoreParam and truncate toward zero:
				// param1 200 with scoreParam 1.5 gives 300.
				score = (int)(param1 * scoreParam);
				break;
			// 个体受击
			case 2:
				score = (int)(param1 * scoreParam);
				break;
			// 个体击飞
			case 3:
				score = (int)(param1 * scoreParam);
				break;
			// 个体触发攻击
			case 4:
				score = (int)(param1 * scoreParam);
				break;
			// 个体触发减速 ***存疑***
			case 5:
				score = (int)(param1 * scoreParam);
				break;
			// 角色受击
			case 6:
				// Cases 6 and 12 to 14 use param1 as it is and ignore scoreParam.
				score = param1;
				break;
			// 角色摔受击
			case 7:
				score = (int)(param1 * scoreParam);
				break;
			// 角色碰受击
			case 8:
				score = (int)(param1 * scoreParam);
				break;
			// 角色炸受击
			case 9:
				score = (int)(param1 * scoreParam);
				break;
			// 残血
			case 10:
				// Case 10 scores the surviving heroes' HP, and case 11 scores the time left, both
				// computed by the helpers below.
				score = _calculateEndLevelHPScore(param1);
				break;
			// 剩余时间
			case 11:
				score = _calculateLeftTimeScore(param1, param2);
				break;
			// 使用技能
			case 12:
				score = param1;
				break;
			// 使用大招
			case 13:
				score = param1;
				break;
			// 释放怒气
			case 14:
				score = param1;
				break;
			// 救囚犯
			case 15:
				// Tiered cases pick param1 to param4 by paramNum. A paramNum outside 1 to 4 leaves
				// the score at 0, which is still reported to AddScore but never reaches the label.
				if (paramNum == 1)
				{
					score = param1;
				}
				else if (paramNum == 2)
				{
					score = param2;
				}
				else if (paramNum == 3)
				{
					score = param3;
				}
				else if (paramNum == 4)
				{
					score = param4;
				}
				break;
			// 监狱未受损
			case 16:
				score = param1;
				break;
			// 触发机关次数0次
			case 17:
				score = param1;
				break;
			// 触发机关次数1次
			case 18:
				score = param1;
				break;
			// 角色忽略指定的额外分数
			case 19:
				// The hero's extra score is capped at the level's max_extra_score, then divided by
				// param1 with integer division: extra 950, cap 800 and param1 100 give 8.
				int extraScore = ScoreHeroData.extraScore;
				if (extraScore > _levelData.max_extra_score)
				{
					extraScore = _levelData.max_extra_score;
				}
				int result = extraScore;
				score = result / param1;
				break;
			// 角色仅使用普通攻击击杀boss
			case 20:
				if (paramNum == 1)
				{
					score = param1;
				}
				else if (paramNum == 2)
				{
					score = param2;
				}
				else if (paramNum == 3)
				{
					score = param3;
				}
				else if (paramNum == 4)
				{
					score = param4;
				}
				break;
			// 连击数等级
			case 21:
				if (paramNum == 1)
				{
					score = param1;
				}
				else if (paramNum == 2)
				{
					score = param2;
				}
				else if (paramNum == 3)
				{
					score = param3;
				}
				else if (paramNum == 4)
				{
					score = param4;
				}
				break;
			// 怒气等级
			case 22:
				if (paramNum == 1)
				{
					score = param1;
				}
				else if (paramNum == 2)
				{
					score = param2;
				}
				else if (paramNum == 3)
				{
					score = param3;
				}
				else if (paramNum == 4)
				{
					score = param4;
				}
				break;
			// 时间多少百分比结束战斗
			case 25:
				if (paramNum == 1)
				{
					score = param1;
				}
				else if (paramNum == 2)
				{
					score = param2;
				}
				else if (paramNum == 3)
				{
					score = param3;
				}
				else if (paramNum == 4)
				{
					score = param4;
				}
				break;
			case 26:
				score = param1;
				break;
			
			// 击杀（击飞撞击杀死小怪）
			case 23:
				if (paramNum == 1)
				{
					// Kill cases multiply the chosen tier's parameter by killCount, across up to
					// six tiers: 3 kills at tier 2 with param2 50 give 150.
					score = killCount * param1;
				}
				else if (paramNum == 2)
				{
					score = killCount * param2;
				}
				else if (paramNum == 3)
				{
					score = killCount * param3;
				}
				else if (paramNum == 4)
				{
					score = killCount * param4;
				}
				else if (paramNum == 5)
				{
					score = killCount * param5;
				}
				else if (paramNum == 6)
				{
					score = killCount * param6;
				}
				break;
			// 击杀(地面击杀小怪)
			case 24:
				if (paramNum == 1)
				{
					score = killCount * param1;
				}
				else if (paramNum == 2)
				{
					score = killCount * param2;
				}
				else if (paramNum == 3)
				{
					score = killCount * param3;
				}
				else if (paramNum == 4)
				{
					score = killCount * param4;
				}
				else if (paramNum == 5)
				{
					score = killCount * param5;
				}
				else if (paramNum == 6)
				{
					score = killCount * param6;
				}
				break;

			// 等级变动比例
			case 27:
				if (paramNum == 1)
				{
					// scoreParam is cast to int before it multiplies. Tiers 1 to 3 add param5 per
					// unit and tier 4 adds param6: paramNum 2, param2 100, scoreParam 2.7 and
					// param5 10 give 100 + 2 * 10 = 120.
					score = param1 + (int)scoreParam * param5;
				}
				else if (paramNum == 2)
				{
					score = param2 + (int)scoreParam * param5;
				}
				else if (paramNum == 3)
				{
					score = param3 + (int)scoreParam * param5;
				}
				else if (paramNum == 4)
				{
					score = param4 + (int)scoreParam * param6;
				}
				break;
			// 全场处决数
			case 33:
				if (paramNum == 1)
				{
					score = param1;
				}
				else if (paramNum == 2)
				{
					score = param2;
				}
				else if (paramNum == 3)
				{
					score = param3;
				}
				else if (paramNum == 4)
				{
					score = param4;
				}
				break;

			// 伤害加成区间
			case 34:
				if (paramNum == 1)
				{
					score = param1;
				}
				else if (paramNum == 2)
				{
					score = param2;
				}
				else if (paramNum == 3)
				{
					score = param3;
				}
				else if (paramNum == 4)
				{
					score = param4;
				}
				break;
			// Any other type scores 0 but still goes through the difficulty division and the
			// report.
			default:
				break;
		}

		// Level difficulty divides every score, with truncation: 300 at difficulty 2 becomes 150,
		// and 1 at difficulty 2 becomes 0.
		float scaledScore = score / (float)_levelData.difficulty;
		score = (int)scaledScore;

		Debug.Log("分数类型：" + scoreType + "   分数值：" + score);
		// AddScore gets the scaled score even when it is zero, while only non-zero scores reach
		// the label.
		Singleton<panelFightFunction>.instance.AddScore.Invoke(scoreType, score, killCount);

		if (score != 0)
		{
			_addScoreFunc(score);
		}
		
	}

	// 完成关卡时候计算分数
	private int _calculateEndLevelHPScore(int param)
	{
		int score = 0;
		// Each alive hero that is not in ListWeakHeroID adds param times its current HP fraction,
		// truncated per hero. For example, heroes at 500/1000 and 1000/1000 with param 200 add 100
		// + 200 = 300.
		foreach (UInt64 heroID in ListAliveHeroID)
		{
			bool isWeed = false;
			foreach (UInt64 weedHeroID in ListWeakHeroID)
			{
				if (heroID == weedHeroID)
				{
					isWeed = true;
					break;
				}
			}
			if (isWeed)
			{
				continue;
			}

			HeroData heroData;
			// A hero missing from AllHeroData is skipped and adds nothing.
			bool exist = ioo.heroAttrManager.AllHeroData.TryGetValue(heroID, out heroData);
			if (exist)
			{
				float hpPercentage = (float)heroData.curHp / heroData.hpmax;
				float finalScore = hpPercentage * param;
				score += (int)finalScore;
			}
		}
		return score;
	}

	// 完成关卡时候计算分数
	private int _calculateLeftTimeScore(int param1, int param2)
	{
		int score = 0;
		
		// 完美通关时间
		int perfectTime = _levelData.perfect_time;
		
		// 耗时
		int costTime = 0;
		// The elapsed time is raised to at least perfect_time, so finishing faster than perfect
		// earns the same as finishing exactly on it. With perfect 60, param2 180 and param1 5, a
		// time of 40 counts as 60 and gives (180 - 60) * 5 = 600. A time of 200 gives a negative
		// value, which is floored to 0.
		if(CostTime >= perfectTime){
			costTime = CostTime;
		}
		else{
			costTime = perfectTime;
		}
		score = (param2 - costTime) * param1;

		if (score < 0)
		{
			score = 0;
		}
		return score;
	}

	/// <summary>
	/// These three public helpers rewind a single tween to its start.
	/// </summary>
	public void ResetTweenScale(TweenScale obj)
	{
		obj.ResetToBeginning();
	}

	public void ResetTweenPosition(TweenPosition obj)
	{
		obj.ResetToBeginning();
	}

	public void ResetTweenColor(TweenColor obj)
	{
		obj.ResetToBeginning();
	}
	
	public void CalculateScoreWhenFinishLevel()
	{
		BossHp.SetActive(false);
		// The end scores are awarded next, while the hurt counters still hold the fight's values.
		// The win effect and camera reset flags set below are handled later by
		// showYouWinEffect_Update.
		PauseButton.SetActive(false);
		
		// 计算分数
		setEndLevelScore();

		ioo.uiManager.activateJoyStick(false, true);

		// 转化角色动作状态为站立
		Singleton<UnitManager>.instance.mainPlayer.state = 1;
		
		// 播报胜利动画
		_bShowYouWinEffect = true;
		
		// 恢复镜头数据
		_bResetCameraData = true;

		// 播放胜利效果开始，销毁所有的敌人
		ioo.unitManager.DestroyAllNPC();

		// 计算时间减速
		this._timeSlowDownSpeed = EndLevelCurve.duration;
		this._bStartEndLevel_TimeSlowDown = true;
		// A timeScale of 0 freezes the game. endLevel_TimeSlowDown_Update then raises it along
		// EndLevelCurve over the curve's duration.
		Time.timeScale = 0;

		// The null check skips the call when OnBossDie has no subscribers.
		if (null != OnBossDie)
		{
			OnBossDie();
		}
	}

	// 刷新下一个boss压入
	public void RefreshNewBoss()
	{
		// 隐藏UI操作界面
		BossHp.SetActive(false);
		
		// 转化角色动作状态为站立
		Singleton<UnitManager>.instance.mainPlayer.state = 1;
	}

	private void endLevel_TimeSlowDown_Update()
	{
		// Nothing happens here until CalculateScoreWhenFinishLevel sets the flag.
		if (!this._bStartEndLevel_TimeSlowDown)
		{
			return;
		}

		// Unscaled delta keeps the counter moving while timeScale is 0. t is elapsed time over the
		// curve's duration, so with a 2 s duration, t is 0.25 after 0.5 s and timeScale takes the
		// curve's value at 0.25.
		this._endLevel_TimeCounter += Time.unscaledDeltaTime;
		float t = this._endLevel_TimeCounter / _timeSlowDownSpeed;
		// At the end, timeScale is set to exactly 1 and not to the curve's last value. The flag
		// also clears, so later frames return early.
		if (t >= 1.0f)
		{
			t = 1.0f;
			_bStartEndLevel_TimeSlowDown = false;
			Time.timeScale = 1f;
		}
		else
		{
			Time.timeScale = EndLevelCurve.animationCurve.Evaluate(t);
		}
	}
	
	private void setEndLevelScore()
	{
		// Types 10 and 11 are always requested, and 16, 17 and 18 only when their hurt counters
		// are zero. Each request still passes SetScore's level filter.
		SetScore(10);
		SetScore(11);

		// 伤害为0时获得分数
		if (TotalHurtTimes == 0)
		{
			SetScore(16);
		}

		// 摔击次数0次
		if (FallOrganHurtTimes == 0)
		{
			SetScore(17);
		}

		// 触碰次数0次
		if (SpikeOrganHurtTimes == 0)
		{
			SetScore(18);
		}
	}

	private void showYouWinEffect_Update()
	{
		// The method keeps running while either flag is set, and one shared unscaled counter
		// drives both delays.
		if (!_bShowYouWinEffect && !_bResetCameraData)
		{
			return;
		}
		
		_timeCount_YouWin += Time.unscaledDeltaTime;

		// The win panel appears after more than 2 unscaled seconds, and the camera reset waits for
		// _CAMERA_DATA_RESET_DELAY_TIME. Each flag clears when its action fires, so each action
		// runs once per raise.
		if (_timeCount_YouWin > 2f && _bShowYouWinEffect)
		{
			_bShowYouWinEffect = false;
			// 显示胜利界面
			ShowYouWinEffect();
		}

		if (_timeCount_YouWin > _CAMERA_DATA_RESET_DELAY_TIME && _bResetCameraData)
		{
			_bResetCameraData = false;
			// 恢复镜头数据
			resetCameraData();
		}
	}

	// 设置本关结算数据
	public void SetEndLevelData(sbyte perfectValue)
	{
		// Only the first call sends a result, whether it comes from the timer, the kill popup or
		// another caller. Later calls return here while the flag stays set.
		if (_bGameLevelIsEnd)
		{
			return;
		}
		_bGameLevelIsEnd = true;

		msg_class.instance_level_result_c2s.Data resultData = new msg_class.instance_level_result_c2s.Data();
		// PanelFightCounter finishes its end totals before _setGameResultValue reads them.
		// Pre-level role and hero stats are then stored in GameLevelManager before the message is
		// sent.
		resultData.levelid = (uint)ioo.gameLevelMgr.CurrentGameLevelID;
		//技能连击数等级的值 
		Singleton<PanelFightCounter>.instance.CalculateEndLevelData();
		
		// 结算统计
		_setGameResultValue(perfectValue);
		resultData.values = _resultValue;

		// 清除全局数据，防止错乱
		_setDataBeforeEnterLevel();
		
		// 发送结算数据
		Singleton<NetworkManager>.instance.Send((UInt16)msg_class.instance_level_result_c2s.MSGID, resultData);
		// 显示等待的转圈
		ioo.uiManager.showUIPanel("panelWaiting", 6, 11);

		// LevelData is replaced by the same list object that was just sent, and then
		// ResendEndLevelData is invoked.
		ioo.networkManager.LevelData.Clear();
		ioo.networkManager.LevelData = _resultValue;
		ioo.networkManager.ResendEndLevelData();

		// 关闭摇杆
		ioo.uiManager.activateJoyStick(false, true);
	}

	// 结算部分将数据整理好，才发送到服务器
	private void _setGameResultValue(sbyte perfectValue)
	{
		// 1001 是否完美通过
		msg_class.kv keyValue_perfect = new msg_class.kv();
		// Each entry is a msg_class.kv with a numeric key and one typed value: sbyte for flags,
		// int for counts, and lists for IDs.
		keyValue_perfect.key = 1001;
		keyValue_perfect._value_sbyte = perfectValue;

		// 1002 是否不战胜
		msg_class.kv keyValue_noHurt = new msg_class.kv();
		keyValue_noHurt.key = 1002;
		if (TotalHurtTimes == 0)
		{
			keyValue_noHurt._value_sbyte = 1;
		}
		else
		{
			keyValue_noHurt._value_sbyte = 0;
		}

		// 3010 触发机关次数 
		msg_class.kv keyValue_OrganHurtTimes = new msg_class.kv();
		keyValue_OrganHurtTimes.key = 3010;
		// Key 3010 holds the sum of fall and spike trap hits.
		keyValue_OrganHurtTimes._value_int = FallOrganHurtTimes + SpikeOrganHurtTimes;

		// 3004 英雄总经验
		msg_class.kv keyValue_totalHeroExp = new msg_class.kv();
		keyValue_totalHeroExp.key = 3004;
		keyValue_totalHeroExp._value_int = Singleton<PanelFightCounter>.instance.HeroExp;

		// 3005	
		msg_class.kv keyValue_currentRoleExp = new msg_class.kv();
		keyValue_currentRoleExp.key = 3005;
		keyValue_currentRoleExp._value_int = Singleton<PanelFightCounter>.instance.RoleExp;

		// 3006	获得金币
		msg_class.kv keyValue_glod = new msg_class.kv();
		keyValue_glod.key = 3006;
		// Coins equal coin_ratio times collected money plus role level times coin_team_ratio,
		// truncated. Ratio 1.5, 200 money, level 10 and team ratio 3 give 300 + 30 = 330.
		// MoneyBefore stores the raw collected money.
		float moneyValue = _levelData.coin_ratio * Singleton<PanelFightCounter>.instance.Money + ioo.roleAttrManager.level * _levelData.coin_team_ratio;
		ioo.gameLevelMgr.MoneyBefore = Singleton<PanelFightCounter>.instance.Money;
		keyValue_glod._value_int = (int)moneyValue;

		// 3008 获得分数
		msg_class.kv keyValue_score = new msg_class.kv();
		keyValue_score.key = 3008;
		keyValue_score._value_int = (int)_currentScore;

		// 10001
		msg_class.kv keyValue_maxHurt = new msg_class.kv();
		keyValue_maxHurt.key = 10001;
		List<UInt64> tempIDList = new List<UInt64>();
		tempIDList = Singleton<PanelFightCounter>.instance.ListKilledNPC;
		List<long> killedNpcIds = new List<long>();
		// Killed NPC IDs are converted from UInt64 to long by ulongToLong for key 10001.
		killedNpcIds = tempIDList.ConvertAll<long>(ulongToLong);
		keyValue_maxHurt._value_list_long = killedNpcIds;

		// 3003 耗时
		msg_class.kv keyValue_costTime = new msg_class.kv();
		keyValue_costTime.key = 3003;
		keyValue_costTime._value_int = CostTime;

		// 9001 通关任务星星ID序列
		msg_class.kv keyValue_star = new msg_class.kv();
		keyValue_star.key = 9001;
		keyValue_star._value_list_int = Singleton<PanelFightCounter>.instance.ListStarID;

		// 5001 MD5
		msg_class.kv keyValue_MD5 = new msg_class.kv();
		keyValue_MD5.key = 5001;
		// The Lua function SetMD5String_Fight receives the perfect flag, coins, score, time and
		// the counts of stars and killed NPCs. Its first returned value is turned into a string,
		// encoded with the system default encoding and hashed by UtilString. These arguments must
		// match the values placed in the entries above.
		object[] result = LuaManager._instance.CallMethodLua("SetMD5String_Fight", "LuaFunctions", perfectValue, (int)moneyValue, (int)_currentScore, (int)CostTime, keyValue_star._value_list_int.Count, keyValue_maxHurt._value_list_long.Count);
		string keyValue_md5_str = result[0].ToString();
		keyValue_MD5._value_string = UtilString.CalculateMd5Str(System.Text.Encoding.Default.GetBytes(keyValue_md5_str), true);

		// 最大HP
		msg_class.kv keyValue_maxHP = new msg_class.kv();
		keyValue_maxHP.key = 3100;
		keyValue_maxHP._value_int = (int)Singleton<PanelFightCounter>.instance.MaxHP;

		// 最大攻击
		msg_class.kv keyValue_maxAttack = new msg_class.kv();
		keyValue_maxAttack.key = 3101;
		keyValue_maxAttack._value_int = (int)Singleton<PanelFightCounter>.instance.MaxAttack;

		// 最大防御
		msg_class.kv keyValue_maxDefence = new msg_class.kv();
		keyValue_maxDefence.key = 3102;
		keyValue_maxDefence._value_int = (int)Singleton<PanelFightCounter>.instance.MaxDefence;

		// 玩家获得的碎片
		msg_class.kv keyValue_pieceID = new msg_class.kv();
		keyValue_pieceID.key = 9006;
		keyValue_pieceID._value_list_int = Singleton<PanelFightCounter>.instance.ListInstanceLevelPiece;

		// 玩家获得的副本之证数量
		msg_class.kv keyValue_stoneNum = new msg_class.kv();
		keyValue_stoneNum.key = 3011;
		keyValue_stoneNum._value_int = Singleton<PanelFightCounter>.instance.InstanceLevelStoneNum;

		// 1003 是否通关狩火的黑魔菟
		msg_class.kv keyValue_darkMolingSuccess = new msg_class.kv();
		keyValue_darkMolingSuccess.key = 1003;
		keyValue_darkMolingSuccess._value_sbyte = (sbyte)Singleton<PanelFightCounter>.instance.KillFireBlackMoling;

		// 3012 宝箱个数
		msg_class.kv keyValue_treasureMoundNum = new msg_class.kv();
		keyValue_treasureMoundNum.key = 3012;
		keyValue_treasureMoundNum._value_int = Singleton<PanelFightCounter>.instance.TreasureMoundNum;

		// 3013 分数道具个数
		msg_class.kv keyValue_ScoreCoinNum = new msg_class.kv();
		keyValue_ScoreCoinNum.key = 3013;
		keyValue_ScoreCoinNum._value_int = Singleton<PanelFightCounter>.instance.ScoreCoinNum;

		// 9007 按顺序记录每个英雄使用特技次数
		msg_class.kv keyValue_heroUseSpecialSkillNum = new msg_class.kv();
		keyValue_heroUseSpecialSkillNum.key = 9007;
		keyValue_heroUseSpecialSkillNum._value_list_int = _ListHeroUseSpecialSkillNum;

		// 9008 可用的英雄ID，ID根据每个按钮上带的ID值，目前按钮的ID与英雄ID，以及ProtoHeroCreate中的ID是一致的
		msg_class.kv keyValue_availableHeroIDList = new msg_class.kv();
		keyValue_availableHeroIDList.key = 9008;
		List<int> availableHeroIDList = new List<int>();
		// Each EncryInt is cast to int to give a plain ID for key 9008.
		foreach (EncryptionMenoryCode.EncryInt heroID in _list_CanUseHero)
			{
				
			 	int id = (int)heroID;
				availableHeroIDList.Add(id);
			};
		keyValue_availableHeroIDList._value_list_int = availableHeroIDList;

		// 记录数据
		_resultValue.Add(keyValue_perfect);
		_resultValue.Add(keyValue_totalHeroExp);
		_resultValue.Add(keyValue_currentRoleExp);
		_resultValue.Add(keyValue_score);
		_resultValue.Add(keyValue_glod);
		_resultValue.Add(keyValue_maxHurt);
		_resultValue.Add(keyValue_costTime);
		_resultValue.Add(keyValue_star);
		_resultValue.Add(keyValue_MD5);
		_resultValue.Add(keyValue_noHurt);
		_resultValue.Add(keyValue_OrganHurtTimes);

		_resultValue.Add(keyValue_maxHP);
		_resultValue.Add(keyValue_maxDefence);
		_resultValue.Add(keyValue_maxAttack);
		_resultValue.Add(keyValue_pieceID);
		_resultValue.Add(keyValue_stoneNum);
		_resultValue.Add(keyValue_darkMolingSuccess);
		_resultValue.Add(keyValue_treasureMoundNum);
		_resultValue.Add(keyValue_ScoreCoinNum);
		_resultValue.Add(keyValue_heroUseSpecialSkillNum);
		_resultValue.Add(keyValue_availableHeroIDList);

	}

	// 清除全局数据，防止错乱
	private void _setDataBeforeEnterLevel()
	{
		// The role values are zeroed and the hero dictionaries cleared before they are filled
		// again. Dictionary.Add throws on a duplicate key, so the clearing must come first.
		Singleton<GameLevelManager>.instance.roleLevelBefore = 0;
		Singleton<GameLevelManager>.instance.roleExpBefore = 0;
		Singleton<GameLevelManager>.instance.roleUpExpBefore = 0;
		Singleton<GameLevelManager>.instance.heroExpBefore.Clear();
		Singleton<GameLevelManager>.instance.heroLevelBefore.Clear();
		Singleton<GameLevelManager>.instance.heroUpExpBefore.Clear();//主将升级
		
		// 记录角色等级
		Singleton<GameLevelManager>.instance.roleLevelBefore = Singleton<RoleAtrrMgr>.instance.level;
		Singleton<GameLevelManager>.instance.roleExpBefore = Singleton<RoleAtrrMgr>.instance.exp;
		Singleton<GameLevelManager>.instance.roleUpExpBefore = Singleton<RoleAtrrMgr>.instance.upexp;//主将升级
		
		Singleton<GameLevelManager>.instance.levelDataBefore = ioo.gameLevelMgr.GetLevelInfo(ioo.gameLevelMgr.CurrentGameLevelID);
		
		// 记录英雄等级
		HeroData heroData_1 = ioo.heroAttrManager.AllHeroData[_heroID_1];
		HeroData heroData_2 = ioo.heroAttrManager.AllHeroData[_heroID_2];
		HeroData heroData_3 = ioo.heroAttrManager.AllHeroData[_heroID_3];
		HeroData heroData_4 = ioo.heroAttrManager.AllHeroData[_heroID_4];
		
		Singleton<GameLevelManager>.instance.heroExpBefore.Add(heroData_1.id, heroData_1.exp);
		Singleton<GameLevelManager>.instance.heroExpBefore.Add(heroData_2.id, heroData_2.exp);
		Singleton<GameLevelManager>.instance.heroExpBefore.Add(heroData_3.id, heroData_3.exp);
		Singleton<GameLevelManager>.instance.heroExpBefore.Add(heroData_4.id, heroData_4.exp);
		
		ioo.gameLevelMgr.heroUpExpBefore.Add(heroData_1.id, heroData_1.upexp);
		ioo.gameLevelMgr.heroUpExpBefore.Add(heroData_2.id, heroData_2.upexp);
		ioo.gameLevelMgr.heroUpExpBefore.Add(heroData_3.id, heroData_3.upexp);
		ioo.gameLevelMgr.heroUpExpBefore.Add(heroData_4.id, heroData_4.upexp);
		
		
		ioo.gameLevelMgr.heroLevelBefore.Add(heroData_1.id, (int)heroData_1.level);
		ioo.gameLevelMgr.heroLevelBefore.Add(heroData_2.id, (int)heroData_2.level);
		ioo.gameLevelMgr.heroLevelBefore.Add(heroData_3.id, (int)heroData_3.level);
		ioo.gameLevelMgr.heroLevelBefore.Add(heroData_4.id, (int)heroData_4.level);
	}

	// ulong->long转换函数
	private static long ulongToLong(ulong info)
	{
		// The cast is unchecked, so a value above long.MaxValue becomes negative.
		long result = (long)info;
		return result;
	}

	// 获得所有宝箱
	public bool GetAllTreasures()
	{
		bool result = false;
		// The result is true only when both the gold and silver counts equal their totals.
		if (_GoldTreasureNum == _GoldTreasureTotalNum && _SilverTreasureNum == _SilverTreasureTotalNum)
		{
			result = true;
		}
		return result;
	}

	// 所有的英雄都拥有插件
	public bool AllHeroesHaveEquipment()
	{
		bool isTrue = false;

		// It returns false at the first hero whose equipped item ID is 0 and skips the lookups for
		// the rest.
		long heroId_1 = ioo.itemManager.getCurPlayerEquipItemId(_heroID_1);
		if (heroId_1 == 0)
		{
			return isTrue;
		}

		long heroId_2 = ioo.itemManager.getCurPlayerEquipItemId(_heroID_2);
		if (heroId_2 == 0)
		{
			return isTrue;
		}

		long heroId_3 = ioo.itemManager.getCurPlayerEquipItemId(_heroID_3);
		if (heroId_3 == 0)
		{
			return isTrue;
		}

		long heroId_4 = ioo.itemManager.getCurPlayerEquipItemId(_heroID_4);
		if (heroId_4 == 0)
		{
			return isTrue;
		}

		return true;
	}

	// 设置英雄死亡，复活时间
	private void setWeakAndRebornTime()
	{
	}

	// Boss即将被击杀时显示的台词
	private void CastKillGuide()
	{
		if (ioo.uiManager.getUIPanelState("panelNewbieGuide") )
		{
			// The guide is shown only while the newbie guide panel is open, in scene 10102, and
			// while castSkillGuideObj still has a UIPanel. Freezing time and disabling the pause
			// collider hold the game on the guide. castFinish lets CloseCastKillGuide undo this.
			if (ioo.sceneManager.currentSceneId == 10102
				&& castSkillGuideObj.GetComponent<UIPanel>() != null)
			{
				LuaManager._instance.CallMethodLua("HeiBackground", "panelNewbieGuide", true);
				LuaManager._instance.CallMethodLua("DisplayGuide", "panelNewbieGuide", 17, true);
				CameraController.instance.bStopShake = true;
				ioo.uiManager.activateJoyStick(false, true);
				Time.timeScale = 0F;
				PauseButton.gameObject.GetComponent<BoxCollider2D>().enabled = false;
				castFinish = true;
			}
		}
	}

	private void CloseCastKillGuide()
	{
		if (castFinish && ioo.uiManager.getUIPanelState("panelNewbieGuide") )
		{
			if (ioo.sceneManager.currentSceneId == 10102)
			{
				LuaManager._instance.CallMethodLua("CloseGuide", "panelNewbieGuide");
				CameraController.instance.bStopShake = false;
				if (castSkillGuideObj.GetComponent<UIPanel>() != null)
				{
					// Removing the UIPanel means later CastKillGuide calls fail the UIPanel check
					// and show nothing.
					Destroy(castSkillGuideObj.GetComponent<UIPanel>());
				}
				// This restores timeScale and the pause collider that CastKillGuide turned off.
				Time.timeScale = 1F;
				PauseButton.gameObject.GetComponent<BoxCollider2D>().enabled = true;
				Debug.Log("********************************");
			}
		}
	}

	// 怒气槽满后出现的台词
	private void AngryGuide()
	{
		if (ioo.uiManager.getUIPanelState("panelNewbieGuide") )
		{
			if (ioo.sceneManager.currentSceneId == 10101)
			{
				// The hint appears only in scene 10101 and only while the special skill button
				// still has a UIPanel.
				if (BtnSpecialSkill.gameObject.GetComponent<UIPanel>() != null)
				{
					LuaManager._instance.CallMethodLua("DisplayGuide", "panelNewbieGuide", 7, true);
					opan_hand = true;
				}
			}
			// ProfoundBool is set whenever the guide panel is open, even outside scene 10101.
			ProfoundBool = true;
		}
	}

	// 怒气槽还原后的台词消失
	private void CloseGulid()
	{
		if (ioo.uiManager.getUIPanelState("panelNewbieGuide") )
		{
			if (ioo.sceneManager.currentSceneId == 10101)
			{
				LuaManager._instance.CallMethodLua("CloseGuide", "panelNewbieGuide");
				opan_hand = false;
			}
			// aiyi_New clears whenever the guide panel is open, in any scene.
			aiyi_New = false;
		}
	}

	// 设置Boss怒气槽最大值
	private void setAngryMaxValue()
	{
	}

	// 设置英雄怒气值(暂时未使用)
	private void setHeroAngryMaxValue(HeroData data)
	{
		// The hero level table key is the proto ID and level in braces, so proto 101 at level 5
		// gives "{101,5}". The row's torch value becomes the hero's max anger.
		string key = "{" + data.ProtoHeroCreateData.proto_id.ToString()+ ","+  data.level.ToString() + "}";

		int value = ioo.protoManager.ProtoHeroLevelMgrTable.get(key).torch;
		data.curAngerMax = value;
	}

	#endregion
}
