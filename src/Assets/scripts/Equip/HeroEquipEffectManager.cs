/// <summary>
/// Collects equipment effects keyed by an integer info id and turns them into a set of percentage
/// totals. addGamePlayingEffect fills playerEffectList and sums the values of entries that share an
/// id. resetInConditionNormal zeroes the totals and re-applies every stored effect through
/// toEffectConditionNormal. Ids 1-9 always count there, while ids 21-54 count only when their
/// condition flag matches. The flags therefore have to be set before resetInConditionNormal is
/// called, and the totals stay stale until it runs. Ids 10-20 never reach the totals; each is read
/// directly by its own getter.
/// </summary>
public class HeroEquipEffectManager
{
	/// <summary>
	/// When filled only through addGamePlayingEffect, this list holds at most one entry per infoId,
	/// because that method merges duplicates.
	/// </summary>
	public System.Collections.Generic.List<GamePlayingEffect> playerEffectList;

	private int weaponId;
	private int clothesId;

	/// <summary>
	/// This and the following percentage fields are derived totals. Only resetInConditionNormal
	/// rebuilds them, and only the matching getters read them.
	/// </summary>
	private float jumpFullSpeedAddPercent;

	private float spAttackSpeedAddPercent;

	private float angerSpeedAddPercent;

	private float coinAddPercent;

	private float attackAddPercent;

	private float hpAddPercent;

	private float attackSpeedAddPercent;

	private float critAddPercent;

	private float woundedSubPercent;

	private float jumpCompleteAddPercent;

	private float spAttackDeleteBulletAddPercent;

	/// <summary>
	/// These four condition flags are read only by toEffectConditionNormal. Changing one does not
	/// alter any total until resetInConditionNormal runs again.
	/// </summary>
	private bool isHpLow;

	private bool isHpFull;

	private bool isTeamMatesDead;

	private bool isControl;

	public HeroEquipEffectManager()
	{
		this.playerEffectList = new System.Collections.Generic.List<GamePlayingEffect>();
	}

	public void setWeaponId(int idP)
	{
		this.weaponId = idP;
	}

	public int getWeaponId()
	{
		return this.weaponId;
	}

	public void setClothesId(int idP)
	{
		this.clothesId = idP;
	}

	public int getClothesId()
	{
		return this.clothesId;
	}

	/// <summary>
	/// Only the presence of an entry with id 56 matters here; its value is ignored.
	/// toEffectConditionNormal adds nothing for id 56, so this check is the only place it has an
	/// effect.
	/// </summary>
	public bool getIsHaveBeginAngerFull()
	{
		foreach (GamePlayingEffect current in this.playerEffectList)
		{
			if (current.infoId == 56)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// This removes the stored effects but leaves the derived totals as they were. Calling
	/// resetInConditionNormal afterward brings them back to zero.
	/// </summary>
	public void clearAllEquipEffect()
	{
		this.playerEffectList.Clear();
	}

	public float getJumpFullSpeedAddPercent()
	{
		return this.jumpFullSpeedAddPercent;
	}

	public float getSpAttackSpeedAddPercent()
	{
		return this.spAttackSpeedAddPercent;
	}

	public float getAngerSpeedAddPercent()
	{
		return this.angerSpeedAddPercent;
	}

	public float getCoinAddPercent()
	{
		return this.coinAddPercent;
	}

	public float getAttackAddPercent()
	{
		return this.attackAddPercent;
	}

	public float getHpAddPercent()
	{
		return this.hpAddPercent;
	}

	public float getAttackSpeedAddPercent()
	{
		return this.attackSpeedAddPercent;
	}

	public float getCritAddPercent()
	{
		return this.critAddPercent;
	}

	public float getWoundedSubPercent()
	{
		return this.woundedSubPercent;
	}

	public float getJumpCompleteAddPercent()
	{
		return this.jumpCompleteAddPercent;
	}

	public float getSpAttackDeleteBulletAddPercent()
	{
		return this.spAttackDeleteBulletAddPercent;
	}

	/// <summary>
	/// This zeroes all eleven derived totals. The flags, weapon and clothes ids, and
	/// playerEffectList are left unchanged.
	/// </summary>
	public void toResetValueZero()
	{
		this.jumpFullSpeedAddPercent = 0f;
		this.spAttackSpeedAddPercent = 0f;
		this.angerSpeedAddPercent = 0f;
		this.coinAddPercent = 0f;
		this.attackAddPercent = 0f;
		this.hpAddPercent = 0f;
		this.attackSpeedAddPercent = 0f;
		this.critAddPercent = 0f;
		this.woundedSubPercent = 0f;
		this.jumpCompleteAddPercent = 0f;
		this.spAttackDeleteBulletAddPercent = 0f;
	}

	public void setIsHpLow(bool isP)
	{
		this.isHpLow = isP;
	}

	public void setIsHpFull(bool isP)
	{
		this.isHpFull = isP;
	}

	public void setIsTeamMatesDead(bool isP)
	{
		this.isTeamMatesDead = isP;
	}

	public void setIsControl(bool isP)
	{
		this.isControl = isP;
	}

	/// <summary>
	/// Ids 10 through 20 each have a getter shaped like this one. It scans the list, returns the
	/// value of the first entry with its id, and returns 0 when there is none. Because entries are
	/// merged, that value is the sum of every added effect with the id.
	/// </summary>
	public float getKillEnemyHpPercentAdd()
	{
		foreach (GamePlayingEffect current in this.playerEffectList)
		{
			if (current.infoId == 20)
			{
				return current.value;
			}
		}
		return 0f;
	}

	public float getKillEnemyJumpPercentAdd()
	{
		foreach (GamePlayingEffect current in this.playerEffectList)
		{
			if (current.infoId == 19)
			{
				return current.value;
			}
		}
		return 0f;
	}

	public float getBeAttackJumpPercentAdd()
	{
		foreach (GamePlayingEffect current in this.playerEffectList)
		{
			if (current.infoId == 14)
			{
				return current.value;
			}
		}
		return 0f;
	}

	public float getKillEnemySpPercentAdd()
	{
		foreach (GamePlayingEffect current in this.playerEffectList)
		{
			if (current.infoId == 18)
			{
				return current.value;
			}
		}
		return 0f;
	}

	public float getBeAttackSpPercentAdd()
	{
		foreach (GamePlayingEffect current in this.playerEffectList)
		{
			if (current.infoId == 13)
			{
				return current.value;
			}
		}
		return 0f;
	}

	public float getBeAttackPowerAdd()
	{
		foreach (GamePlayingEffect current in this.playerEffectList)
		{
			if (current.infoId == 10)
			{
				return current.value;
			}
		}
		return 0f;
	}

	public float getKillEnemyAttackPowerAdd()
	{
		foreach (GamePlayingEffect current in this.playerEffectList)
		{
			if (current.infoId == 15)
			{
				return current.value;
			}
		}
		return 0f;
	}

	public float getBeAttackAngerAddPercent()
	{
		foreach (GamePlayingEffect current in this.playerEffectList)
		{
			if (current.infoId == 12)
			{
				return current.value;
			}
		}
		return 0f;
	}

	public float getKillEnemyAngerAddPercent()
	{
		foreach (GamePlayingEffect current in this.playerEffectList)
		{
			if (current.infoId == 17)
			{
				return current.value;
			}
		}
		return 0f;
	}

	public float getBeAttackSpeedAdd()
	{
		foreach (GamePlayingEffect current in this.playerEffectList)
		{
			if (current.infoId == 11)
			{
				return current.value;
			}
		}
		return 0f;
	}

	public float getKillEnemyAttackSpeedAdd()
	{
		foreach (GamePlayingEffect current in this.playerEffectList)
		{
			if (current.infoId == 16)
			{
				return current.value;
			}
		}
		return 0f;
	}

	/// <summary>
	/// Effects merge by info id. Adding id 5 with 0.1 and then id 5 with 0.2 leaves one entry worth
	/// 0.3. The derived totals are not touched here; they change only on the next
	/// resetInConditionNormal.
	/// </summary>
	public void addGamePlayingEffect(EquipSingleEffect singleEffect)
	{
		foreach (GamePlayingEffect current in this.playerEffectList)
		{
			if (current.infoId == singleEffect.getInfoId())
			{
				current.value += singleEffect.getValue();
				return;
			}
		}
		// A new entry copies the id and value. Its constructor also sets isTimeBuff from the id.
		GamePlayingEffect item = new GamePlayingEffect(singleEffect);
		this.playerEffectList.Add(item);
	}

	public void toSeeAndLog()
	{
		UnityEngine.Debug.Log("HeroEquipEffectManager begin ---");
		UnityEngine.Debug.Log("effect count :" + this.playerEffectList.Count);
		foreach (GamePlayingEffect current in this.playerEffectList)
		{
			current.toSeeAndLog();
		}
		UnityEngine.Debug.Log("HeroEquipEffectManager end ---");
	}

	/// <summary>
	/// Zeroing first keeps repeated calls from counting effects twice. For example, an id 5 effect
	/// of 0.1 and an id 21 effect of 0.2 give attackAddPercent 0.3 when isHpLow is true, and 0.1
	/// when it is false.
	/// </summary>
	public void resetInConditionNormal()
	{
		this.toResetValueZero();
		foreach (GamePlayingEffect current in this.playerEffectList)
		{
			this.toEffectConditionNormal(current);
		}
	}

	/// <summary>
	/// This adds one effect's value to the total its id maps to, subject to that id's condition
	/// flag. Ids outside 1-56 fall to the default case and are ignored.
	/// </summary>
	private void toEffectConditionNormal(GamePlayingEffect effect)
	{
		int infoId = effect.infoId;
		switch (infoId)
		{
			case 1:
				this.jumpFullSpeedAddPercent += effect.value;
				break;
			case 2:
				this.spAttackSpeedAddPercent += effect.value;
				break;
			case 3:
				this.angerSpeedAddPercent += effect.value;
				break;
			case 4:
				this.coinAddPercent += effect.value;
				break;
			case 5:
				this.attackAddPercent += effect.value;
				break;
			case 6:
				this.hpAddPercent += effect.value;
				break;
			case 7:
				this.attackSpeedAddPercent += effect.value;
				break;
			case 8:
				this.critAddPercent += effect.value;
				break;
			case 9:
				this.woundedSubPercent += effect.value;
				break;
			// Ids 10 through 20 add nothing to the totals. Their values are read through the
			// per-id getters instead.
			case 10:
				break;
			case 11:
				break;
			case 12:
				break;
			case 13:
				break;
			case 14:
				break;
			case 15:
				break;
			case 16:
				break;
			case 17:
				break;
			case 18:
				break;
			case 19:
				break;
			case 20:
				break;
			// Ids 21 to 27 apply only while isHpLow is true.
			case 21:
				if (this.isHpLow)
				{
					this.attackAddPercent += effect.value;
				}
				break;
			case 22:
				if (this.isHpLow)
				{
					this.attackSpeedAddPercent += effect.value;
				}
				break;
			case 23:
				if (this.isHpLow)
				{
					this.angerSpeedAddPercent += effect.value;
				}
				break;
			case 24:
				if (this.isHpLow)
				{
					this.spAttackSpeedAddPercent += effect.value;
				}
				break;
			case 25:
				if (this.isHpLow)
				{
					this.jumpFullSpeedAddPercent += effect.value;
				}
				break;
			case 26:
				if (this.isHpLow)
				{
					this.jumpCompleteAddPercent += effect.value;
				}
				break;
			case 27:
				if (this.isHpLow)
				{
					this.spAttackDeleteBulletAddPercent += effect.value;
				}
				break;
			// Ids 28 to 32 apply only while isHpFull is true.
			case 28:
				if (this.isHpFull)
				{
					this.attackAddPercent += effect.value;
				}
				break;
			case 29:
				if (this.isHpFull)
				{
					this.attackSpeedAddPercent += effect.value;
				}
				break;
			case 30:
				if (this.isHpFull)
				{
					this.spAttackSpeedAddPercent += effect.value;
				}
				break;
			case 31:
				if (this.isHpFull)
				{
					this.jumpFullSpeedAddPercent += effect.value;
				}
				break;
			case 32:
				if (this.isHpFull)
				{
					this.jumpCompleteAddPercent += effect.value;
				}
				break;
			// Ids 33 to 37 apply only while isTeamMatesDead is true.
			case 33:
				if (this.isTeamMatesDead)
				{
					this.attackAddPercent += effect.value;
				}
				break;
			case 34:
				if (this.isTeamMatesDead)
				{
					this.attackSpeedAddPercent += effect.value;
				}
				break;
			case 35:
				if (this.isTeamMatesDead)
				{
					this.angerSpeedAddPercent += effect.value;
				}
				break;
			case 36:
				if (this.isTeamMatesDead)
				{
					this.spAttackSpeedAddPercent += effect.value;
				}
				break;
			case 37:
				if (this.isTeamMatesDead)
				{
					this.jumpFullSpeedAddPercent += effect.value;
				}
				break;
			// Ids 38 to 45 apply only while isControl is true.
			case 38:
				if (this.isControl)
				{
					this.attackAddPercent += effect.value;
				}
				break;
			case 39:
				if (this.isControl)
				{
					this.attackSpeedAddPercent += effect.value;
				}
				break;
			case 40:
				if (this.isControl)
				{
					this.angerSpeedAddPercent += effect.value;
				}
				break;
			case 41:
				if (this.isControl)
				{
					this.spAttackSpeedAddPercent += effect.value;
				}
				break;
			case 42:
				if (this.isControl)
				{
					this.jumpFullSpeedAddPercent += effect.value;
				}
				break;
			case 43:
				if (this.isControl)
				{
					this.spAttackDeleteBulletAddPercent += effect.value;
				}
				break;
			case 44:
				if (this.isControl)
				{
					this.woundedSubPercent += effect.value;
				}
				break;
			case 45:
				if (this.isControl)
				{
					this.coinAddPercent += effect.value;
				}
				break;
			// Ids 46 to 54 apply only while isControl is false. On any rebuild, each total
			// therefore receives either the controlled or the uncontrolled variant, never both.
			case 46:
				if (!this.isControl)
				{
					this.attackAddPercent += effect.value;
				}
				break;
			case 47:
				if (!this.isControl)
				{
					this.attackSpeedAddPercent += effect.value;
				}
				break;
			case 48:
				if (!this.isControl)
				{
					this.angerSpeedAddPercent += effect.value;
				}
				break;
			case 49:
				if (!this.isControl)
				{
					this.spAttackSpeedAddPercent += effect.value;
				}
				break;
			case 50:
				if (!this.isControl)
				{
					this.jumpFullSpeedAddPercent += effect.value;
				}
				break;
			case 51:
				if (!this.isControl)
				{
					this.spAttackDeleteBulletAddPercent += effect.value;
				}
				break;
			case 52:
				if (!this.isControl)
				{
					this.woundedSubPercent += effect.value;
				}
				break;
			case 53:
				if (!this.isControl)
				{
					this.coinAddPercent += effect.value;
				}
				break;
			case 54:
				if (!this.isControl)
				{
					this.jumpCompleteAddPercent += effect.value;
				}
				break;
			// Ids 55 and 56 add nothing here. Id 56 is checked only by getIsHaveBeginAngerFull.
			case 55:
				break;
			case 56:
				break;
			default:
				return;
		}
	}

	/// <summary>
	/// This is one merged effect entry, holding the info id, the summed value and timing data.
	/// </summary>
	public class GamePlayingEffect
	{

		public int infoId;

		public int condition;

		public int action;

		public float value;

		public bool isTimeBuff;

		public float timeCount;

		public GamePlayingEffect(EquipSingleEffect singleEffect)
		{
			this.infoId = singleEffect.getInfoId();
			this.value = singleEffect.getValue();
			this.timeCount = 0f;
			this.isTimeBuff = this.judgeIsTimeBuff(this.infoId);
		}

		/// <summary>
		/// Only ids 10, 11, 15 and 16 count as timed buffs. The flag is set once at construction,
		/// and later merges cannot change it because they always share the same id.
		/// </summary>
		public bool judgeIsTimeBuff(int infoId)
		{
			if (infoId == 10)
			{
				return true;
			}
			if (infoId == 11)
			{
				return true;
			}
			if (infoId == 15)
			{
				return true;
			}
			if (infoId == 16)
			{
				return true;
			}
			return false;
		}

		public void toSeeAndLog()
		{
			UnityEngine.Debug.Log(string.Concat(new object[]
			{
				"infoId:",
				this.infoId,
				" value:",
				this.value,
				" isTimeBuff:",
				this.isTimeBuff
			}));
		}
	}
}
