/*
 * Runs a turn-based fight between the player and one enemy. Start copies the encountered enemy's
 * stats and the player's gear from PlayerData, then builds the spell and potion buttons. Each
 * button handler sets a click flag plus the matching spell or item state. Every frame, Update
 * refreshes the text, rerolls the turn order and starts BattleSystem, which acts only after a
 * click: it runs PlayerAttack and EnemyAttack in initiative order, and each subtracts the
 * damageAfterRes filled by a resistance check. A win awards experience, saves health and loads
 * scene 1; a loss loads scene 0.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.XPath;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class Battle : MonoBehaviour
{
	/// <summary>
	/// These initializers read PlayerData.Instance when the component is constructed, before Start,
	/// so PlayerData must already exist when the battle scene loads. Health and mana are local
	/// copies: mana is written back as soon as a spell is paid for, and health only in EnemyDeath
	/// or Escape.
	/// </summary>
	private int playerMaxHealth = PlayerData.Instance.playerMaxHealth;
	private int playerCurrentHealth = PlayerData.Instance.playerCurrentHealth;
	private int playerEvasion = PlayerData.Instance.Evasion;
	private Damage playerAttackDamage;
	private int playerAccuracy;
	/// <summary>
	/// Fixed speed compared with enemySpeed in Initiative; with this 10, an enemy of speed 11
	/// always acts first.
	/// </summary>
	private int playerSpeed=10;
	/// <summary>
	/// Starts at 0 and gains only off-hand armor in Start; it is subtracted flat from incoming
	/// physical damage.
	/// </summary>
	private int playerArmor;
	/// <summary>
	/// The two player resistances are never assigned in this class, so incoming heat and cold are
	/// reduced by 0 percent.
	/// </summary>
	private int playerHeatResistance;
	private int playerColdResistance;
	private int playerMaxMana = PlayerData.Instance.MaxMana;
	private int currentMana=PlayerData.Instance.CurrentMana;
	/// <summary>
	/// Used for the display; UsePotion caps mana against PlayerData.Instance.MaxMana instead.
	/// </summary>
	private int maxMana = PlayerData.Instance.MaxMana;
	/// <summary>
	/// Same list the spell buttons are built from; SpellButtonOnClick searches it by asset name.
	/// </summary>
	private List<Spell> spellList = PlayerData.Instance.spellList;
	public AnimatorOverrideController attackAnimation;
	
	public List<int> test;

	private string enemyID;
	private Enemy enemy;
	private string enemyName;
	private int enemyMaxHealth;
	private int enemyCurrentHealth;
	private int enemyEvasion;
	private int enemySpeed;
	private int enemyArmor;
	private int enemyHeatResistance;
	private int enemyColdResistance;
	private int enemyExp;
	private EnemyAttack enemyAttack1;
	private EnemyAttack enemyAttack2;
	private EnemyAttack enemyAttack3;
	private EnemyAttack enemyAttack4;
	/// <summary>
	/// Chosen by EnemyAttackSelect at the start of every EnemyAttack.
	/// </summary>
	private EnemyAttack selectedEnemyAttack;
	private int spellAccuracy;
	private Damage spellDamage;
	private string spellName;
	private string spellTarget;
	private string spellDamageType;
	private int manaCost;
	private bool isHeal;
	private int heal;
	private AnimatorOverrideController spellAnimation;
	/// <summary>
	/// Shared result slot: ResistanceCheckEnemy or ResistanceCheckPlayer writes it and the caller
	/// reads it right after, so no other damage calculation may run between the check and its use.
	/// </summary>
	private int damageAfterRes;
	public GameObject itemButtonPrefab;
	/// <summary>
	/// Set when a potion is used so the next PlayerAttack spends the turn without attacking; the
	/// potion's effect was already applied on click.
	/// </summary>
	private bool isItem = false;

	private string playerHealthText;
	private string enemyHealthText;
	/// <summary>
	/// 0 means the player acts first, 1 the enemy; Initiative recomputes it every frame.
	/// </summary>
	private int firstTurn;
	//UI
	public GameObject playerHealthUI;
	public GameObject enemyHealthUI;
	public GameObject manaUI;
	public GameObject actionTextPanel;
	public GameObject actionText;
	public GameObject enemySpriteAnimation;
	public GameObject playerSpriteAnimation;
	public GameObject buttons;
	public GameObject magicWindow;
	public GameObject enemyNameUI;
	public GameObject spellButtonPrefab;
	public GameObject panelToAttachSpellButtonsTo;
	public GameObject itemWindow;
	public GameObject itemPanel;
	public GameObject itemAnimation;
	/// <summary>
	/// Keyed by slot object so later passes update a slot's count instead of adding a second
	/// button.
	/// </summary>
	public Dictionary<InventorySlot, GameObject> inventoryButtonList = new Dictionary<InventorySlot, GameObject>();
	private InventoryObject potionInventory = PlayerData.Instance.potionInventory;

	/// <summary>
	/// Set by the button handlers and cleared by BattleSystem before its first wait; attackIsSpell
	/// chooses between weapon and spell in PlayerAttack.
	/// </summary>
	private bool attackButtonClicked = false;
	private bool spellButtonClicked = false;
	private bool itemButtonClicked = false;
	private bool attackIsSpell = false;
	public GameObject enemySprite;

    void Start()
    {
		enemyID = PlayerData.Instance.enemyEncounterID;
		enemy = PlayerData.Instance.enemyEncounter;
		
		enemySprite.GetComponent<UnityEngine.UI.Image>().sprite = enemy.sprite;
		enemyName = enemy.EnemyName;
		enemyMaxHealth = enemy.maxHealth;
		enemyCurrentHealth = enemy.currentHealth;
		enemyEvasion = enemy.evasion;
		enemySpeed = enemy.speed;
		enemyArmor = enemy.armor;
		enemyHeatResistance = enemy.heatResistance;
		enemyColdResistance = enemy.coldResistance;
		enemyExp = enemy.exp;
		enemyAttack1 = enemy.attack1;
		enemyAttack2 = enemy.attack2;
		enemyAttack3 = enemy.attack3;
		enemyAttack4 = enemy.attack4;


		//Equipment Damage and Accuracy for attacks
		// Spells
		for (int i = 0; i < PlayerData.Instance.GetSpellListSize(); i++)
		{
			GameObject spellButton = Instantiate(spellButtonPrefab);
			// Passing false keeps the prefab's local layout instead of its world position.
			spellButton.transform.SetParent(panelToAttachSpellButtonsTo.transform, false);
			spellButton.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = PlayerData.Instance.spellList[i].spellName;
			// Copied into a fresh local each iteration because the lambda would otherwise capture
			// the shared loop variable i and read its final value when clicked.
			string rememberTheState = PlayerData.Instance.spellList[i].name;
			spellButton.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(()=>SpellButtonOnClick(rememberTheState));
			
			
		}
		// Unarmed fallback: 1 physical damage and 90 accuracy.
		if (PlayerData.Instance.playerEquipment.mainHandItem == null)
        {
			playerAttackDamage = new Damage(1,0,0,0);
			playerAccuracy = 90;

		}
		else
        {
			playerAttackDamage = PlayerData.Instance.playerEquipment.GetMainHandDamage();
			playerAccuracy = PlayerData.Instance.playerEquipment.GetMainHandAccuracy();


		}
		if (PlayerData.Instance.playerEquipment.offHandItem != null)
        {
			playerArmor = playerArmor + PlayerData.Instance.playerEquipment.GetOffHandArmor();
        }
		
		ItemButtonCreation();
	}
    void Update()
    {
		UIText();
		// For equal speeds this rerolls every frame, so only the roll in the frame that handles
		// the click decides who goes first.
		Initiative();
		UpdateInventoryDisplay();

		// A new BattleSystem coroutine starts every frame while both sides live; those that find
		// no click flag finish at once.
		if (enemyCurrentHealth > 0 && playerCurrentHealth >0)
        {
			StartCoroutine(BattleSystem());
		}	
	}
	public void UIText()
    {
		playerHealthText = "Player Health: " + playerCurrentHealth + " / " + playerMaxHealth;
		playerHealthUI.GetComponent<UnityEngine.UI.Text>().text = playerHealthText;
		manaUI.GetComponent<UnityEngine.UI.Text>().text = "Mana " + currentMana + " / " + maxMana;
		enemyHealthText = "Enemy Health: " + enemyCurrentHealth + " / " + enemyMaxHealth;
		enemyHealthUI.GetComponent<UnityEngine.UI.Text>().text = enemyHealthText;
		enemyNameUI.GetComponent<UnityEngine.UI.Text>().text =  enemyName;
	}

	IEnumerator BattleSystem()
    {
        switch (firstTurn)
        {
			case (0):
				// StartCoroutine runs synchronously up to the first yield and the flags are
				// cleared before it, so only one coroutine handles a click even though one starts
				// every frame.
				if (attackButtonClicked == true || spellButtonClicked == true || itemButtonClicked == true)
				{
					actionTextPanel.SetActive(true);
					PlayerAttack();
					
					attackButtonClicked = false;
					spellButtonClicked = false;
					itemButtonClicked = false;
					// Hiding the buttons blocks new clicks during the 2-second waits.
					buttons.SetActive(false);
					yield return new WaitForSeconds(2f);
					enemySpriteAnimation.GetComponent<Animator>().SetBool("isAttacking", false);
					enemySpriteAnimation.SetActive(false);

					// Win sequence, each message shown for 2 seconds; LevelUp runs at most once
					// per win, so experience above the new threshold waits for a later win.
					if (enemyCurrentHealth <= 0)
					{
						GainExp(); //Expierence
						yield return new WaitForSeconds(2f);
						if (PlayerData.Instance.CurrentExp >= PlayerData.Instance.MaxExp)
						{
							LevelUp();
							yield return new WaitForSeconds(2f);
						}
						EnemyDeath();
						yield return new WaitForSeconds(2f);
						PlayerData.Instance.battleWon = true;
						SceneManager.LoadScene(1);
					}
					else
					{
						EnemyAttack();
						yield return new WaitForSeconds(2f);
						playerSpriteAnimation.GetComponent<Animator>().SetBool("isAttacking", false);
						playerSpriteAnimation.SetActive(false);
						if (playerCurrentHealth <= 0)
						{
							PlayerDeath();
							yield return new WaitForSeconds(2f);
							SceneManager.LoadScene(0);
						}
						else
						{
							actionTextPanel.SetActive(false);
							buttons.SetActive(true);
						}
					}

				}
				break;
			// Enemy-first order: the player acts only if they survive the enemy's attack.
			case (1):
				if (attackButtonClicked == true || spellButtonClicked == true || itemButtonClicked == true)
				{
					actionTextPanel.SetActive(true);
					EnemyAttack();
					attackButtonClicked = false;
					spellButtonClicked = false;
					itemButtonClicked = false;
					buttons.SetActive(false);
					yield return new WaitForSeconds(2f);
					playerSpriteAnimation.GetComponent<Animator>().SetBool("isAttacking", false);
					playerSpriteAnimation.SetActive(false);
					if (playerCurrentHealth <= 0)
					{
						PlayerDeath();
						yield return new WaitForSeconds(2f);
						SceneManager.LoadScene(0);
					}
					else
					{
						PlayerAttack();
						yield return new WaitForSeconds(2f);

						enemySpriteAnimation.GetComponent<Animator>().SetBool("isAttacking", false);
						playerSpriteAnimation.GetComponent<Animator>().SetBool("isAttacking", false);

						enemySpriteAnimation.SetActive(false);

						actionTextPanel.SetActive(false);
						// The buttons come back before the death check; EnemyDeath hides them
						// again if the enemy has fallen.
						buttons.SetActive(true);
						if (enemyCurrentHealth <= 0)
						{
							GainExp();
							yield return new WaitForSeconds(2f);
							if (PlayerData.Instance.CurrentExp >= PlayerData.Instance.MaxExp)
							{
								LevelUp();
								yield return new WaitForSeconds(2f);
							}
							EnemyDeath();
							yield return new WaitForSeconds(2f);
							PlayerData.Instance.battleWon = true;
							SceneManager.LoadScene(1);
						}
					}
				}
				break;
        }
	}
	/// <summary>
	/// Leaves the fight: saves the current health, sets the escaped flag and loads scene 1 without
	/// setting battleWon.
	/// </summary>
	public void Escape()
    {
		PlayerData.Instance.playerCurrentHealth = playerCurrentHealth;
		PlayerData.Instance.SavePlayer();
		PlayerData.Instance.SetEscaped(true);
		SceneManager.LoadScene(1);
	}
	/// <summary>
	/// Copies the clicked spell's stats into the spell fields, matched by asset name rather than
	/// display name; if nothing matches, the previous spell's values stay. Mana is only checked
	/// here and is paid later in PlayerAttack.
	/// </summary>
	void SpellButtonOnClick(string name)
    {
		foreach (var spell in spellList)
		{
			if (spell.name == name)
			{
				spellDamage = new Damage(spell.physicalDamage, spell.heatDamage, spell.coldDamage, spell.natureDamage);
				spellAccuracy = spell.accuracy;
				spellName = spell.spellName;
				spellTarget = spell.target;
				spellDamageType = spell.element;
				spellAnimation = spell.animation;
				manaCost = spell.manaCost;
				
				if (spell.isHeal == true)
				{
					isHeal = true;
					heal = spell.heal;
				}
				else
				{
					isHeal = false;
					heal = 0;
				}
			}
			
		}
		// A cost equal to current mana passes: cost 10 with 10 mana casts.
		if (manaCost > currentMana)
        {
			StartCoroutine(lowManaText());
        }
        else
        {
			spellButtonClicked = true;
			attackIsSpell = true;
			magicWindow.SetActive(false);
		}

	}
	/// <summary>
	/// Shows the mana message for 1 second while the windows and buttons are hidden, then brings
	/// the buttons back.
	/// </summary>
	IEnumerator lowManaText()
    {
		magicWindow.SetActive(false);
		buttons.SetActive(false);
		actionTextPanel.SetActive(true);
		actionText.GetComponent<UnityEngine.UI.Text>().text = "You dont have enought Mana";
		yield return new WaitForSeconds(1);
		actionTextPanel.SetActive(false);
		buttons.SetActive(true);
	}
	/// <summary>
	/// Resolves the player's action from the state left by the last click: an item turn does
	/// nothing more, a weapon attack or enemy-targeted spell rolls to hit and subtracts resisted
	/// damage, and a self-targeted spell heals. Each path sets actionText for BattleSystem's
	/// 2-second pause.
	/// </summary>
	public void PlayerAttack()
    {
		if (isItem == true)
		{
			isItem = false;
		}
        else
        {
			if (attackIsSpell == false)
			{
				// Integer Random.Range excludes its upper bound, so the roll is 1 to accuracy
				// minus 1 and misses below enemyEvasion: accuracy 90 against evasion 10 misses on
				// 1 to 9, 9 of 89 rolls.
				if (UnityEngine.Random.Range(1, playerAccuracy) < enemyEvasion)
				{
					enemySpriteAnimation.SetActive(true);
					SetPlayerAnimation(attackAnimation);
					enemySpriteAnimation.GetComponent<Animator>().SetBool("isAttacking", true);
					actionText.GetComponent<UnityEngine.UI.Text>().text = "Your attack missed ";
					return;
				}
				// Must run before the subtraction, since it fills damageAfterRes.
				ResistanceCheckEnemy(playerAttackDamage);
				enemyCurrentHealth -= damageAfterRes;

				enemySpriteAnimation.SetActive(true);
				SetPlayerAnimation(attackAnimation);
				enemySpriteAnimation.GetComponent<Animator>().SetBool("isAttacking", true);
				actionText.GetComponent<UnityEngine.UI.Text>().text = "You deal " + damageAfterRes + " damage ";
				return ;
			}
			// A spell whose target is neither "enemy" nor "self" passes both checks with no effect
			// and leaves actionText unchanged.
			if (attackIsSpell == true)
			{
				if (spellTarget == "enemy")
				{
					// Mana is paid before the hit roll, so a missed spell still costs. The clamp
					// keeps it at 0 or more, and the value goes to PlayerData at once.
					currentMana -= manaCost;
					if (currentMana < 0)
					{
						currentMana = 0;
					}
					PlayerData.Instance.CurrentMana = currentMana;
					if (UnityEngine.Random.Range(1, spellAccuracy) < enemyEvasion)
					{
						enemySpriteAnimation.SetActive(true);
						SetPlayerAnimation(spellAnimation);
						enemySpriteAnimation.GetComponent<Animator>().SetBool("isAttacking", true);
						actionText.GetComponent<UnityEngine.UI.Text>().text = "Your " + spellName + " missed ";
						return;
					}
					
					enemySpriteAnimation.SetActive(true);
					SetPlayerAnimation(spellAnimation);
					enemySpriteAnimation.GetComponent<Animator>().SetBool("isAttacking", true);
					ResistanceCheckEnemy(spellDamage);
					enemyCurrentHealth -= damageAfterRes;
					actionText.GetComponent<UnityEngine.UI.Text>().text = "You deal " + damageAfterRes + " damage with " + spellName;
					return;
				}
			}
			if (attackIsSpell == true)
			{
				if (spellTarget == "self")
				{
					currentMana -= manaCost;
					if (currentMana < 0)
					{
						currentMana = 0;
					}
					PlayerData.Instance.CurrentMana = currentMana;
					
					// Effects on the player use playerSpriteAnimation, whose controller
					// SetEnemyAnimation swaps.
					playerSpriteAnimation.SetActive(true);
					SetEnemyAnimation(spellAnimation);
					playerSpriteAnimation.GetComponent<Animator>().SetBool("isAttacking", true);
					if (isHeal == true)
					{
						playerCurrentHealth += heal;


					}
					// Caps healing at max: 28 health healed by 10 with max 30 gives 38, over is 8,
					// result 30.
					if (playerCurrentHealth > playerMaxHealth)
					{
						var over = playerCurrentHealth - playerMaxHealth;
						playerCurrentHealth = playerCurrentHealth -over;
					}
					// Shows the spell's full heal value, not the amount left after the cap.
					actionText.GetComponent<UnityEngine.UI.Text>().text = "You heal yourself for " + heal;
					return;
				}
			}
			

		}
	}	
	/// <summary>
	/// Range(1, 100) yields 1 to 99, so attack1 is picked on 49 of 99 rolls and attack2 on 50;
	/// attack3 and attack4 are not picked here.
	/// </summary>
	public void EnemyAttackSelect()
    {
		int attackSelect = UnityEngine.Random.Range(1, 100);
		if (attackSelect < 50)
        {
			selectedEnemyAttack = enemyAttack1;
		}
        else
        {
			selectedEnemyAttack = enemyAttack2;
		}
	}
	/// <summary>
	/// Picks an attack, rolls to hit against playerEvasion the same way as the player's attack,
	/// then applies the player's armor and resistances. Health may drop below 0, which BattleSystem
	/// treats as death.
	/// </summary>
	public void EnemyAttack()
    {
		EnemyAttackSelect();
		if (UnityEngine.Random.Range(1, selectedEnemyAttack.accuracy) < playerEvasion)
        {
			actionText.GetComponent<UnityEngine.UI.Text>().text = "The Enemies Attack Missed ";
			playerSpriteAnimation.SetActive(true);
			// Both branches play attack1's animation; the selected attack supplies the damage,
			// accuracy and name.
			SetEnemyAnimation(enemyAttack1.animation);
			playerSpriteAnimation.GetComponent<Animator>().SetBool("isAttacking", true);
			return;
		}
		Damage enemyAttackDamage = new Damage(selectedEnemyAttack.physicalDamage, selectedEnemyAttack.heatDamage, selectedEnemyAttack.coldDamage, selectedEnemyAttack.natureDamage);
		ResistanceCheckPlayer(enemyAttackDamage);
		playerSpriteAnimation.SetActive(true);
		SetEnemyAnimation(enemyAttack1.animation);
		playerSpriteAnimation.GetComponent<Animator>().SetBool("isAttacking", true);
		actionText.GetComponent<UnityEngine.UI.Text>().text = "The Enemy attacks you with "+ selectedEnemyAttack.atttackName +" and deals " + damageAfterRes +" damage ";
		playerCurrentHealth -=damageAfterRes;
	}
	public void AttackButton()
    {
		attackButtonClicked = true;
		attackIsSpell = false;
	}
	public void MagicButton()
    {
		magicWindow.SetActive(true);
	}
	/// <summary>
	/// Switches the UI to the death message and hides both effect objects; BattleSystem changes the
	/// scene after a 2-second wait.
	/// </summary>
	public void PlayerDeath()
    {
        if (playerCurrentHealth <= 0)
        {
			StopCoroutine("BattleSystem");
			buttons.SetActive(false);
			actionTextPanel.SetActive(true);
			actionText.GetComponent<UnityEngine.UI.Text>().text = "Youre Dead";
			playerSpriteAnimation.GetComponent<Animator>().SetBool("isAttacking", false);
			playerSpriteAnimation.SetActive(false);
			enemySpriteAnimation.GetComponent<Animator>().SetBool("isAttacking", false);
			enemySpriteAnimation.SetActive(false);
		}
	}
	/// <summary>
	/// Only adds the experience; the caller checks the level threshold.
	/// </summary>
	public void GainExp()
    {
		actionText.GetComponent<UnityEngine.UI.Text>().text = "You gain " +enemyExp  +" Experience";
		PlayerData.Instance.CurrentExp += enemyExp;
	}
	/// <summary>
	/// Spends one threshold's worth of experience and sets the next threshold to 100 times the new
	/// level: 130 experience at threshold 100 and level 1 becomes 30 at level 2 with threshold 200.
	/// </summary>
	public void LevelUp()
    {
		
			actionText.GetComponent<UnityEngine.UI.Text>().text = "You gain a new Level";
			PlayerData.Instance.CurrentExp -= PlayerData.Instance.MaxExp;
			if (PlayerData.Instance.CurrentExp < 0)
			{
				PlayerData.Instance.CurrentExp = 0;
			}
			PlayerData.Instance.CurrentLevel += 1;
			PlayerData.Instance.MaxExp = 100 * PlayerData.Instance.CurrentLevel;
			// Raises only the stored max health; this battle's playerMaxHealth copy stays the
			// same.
			PlayerData.Instance.playerMaxHealth += 5;
			
		

	}
	/// <summary>
	/// Acts only at 0 health or less: shows the win, saves the battle's health to PlayerData and
	/// tags the world object for enemyID as dead.
	/// </summary>
	public void EnemyDeath()
    {
        if (enemyCurrentHealth <= 0)
        {
			StopCoroutine("BattleSystem");
			enemySpriteAnimation.GetComponent<Animator>().SetBool("isAttacking", false);
			enemySpriteAnimation.SetActive(false);
			buttons.SetActive(false);
			actionTextPanel.SetActive(true);
			actionText.GetComponent<UnityEngine.UI.Text>().text = "You Win";
			PlayerData.Instance.playerCurrentHealth = playerCurrentHealth;
			PlayerData.Instance.SavePlayer();

			WorldData.Instance.GetObjectData(enemyID).AddTag("dead");

		}
	}
	/// <summary>
	/// Faster side goes first. On a tie, Range(1, 100) gives 1 to 99 and values up to 50 let the
	/// player start, 50 of 99 rolls.
	/// </summary>
	public void Initiative()
    {
		
        if (playerSpeed > enemySpeed)
        {
			firstTurn = 0;
		}
        else if (playerSpeed < enemySpeed)
        {
			firstTurn = 1;

		}
        else if (playerSpeed == enemySpeed)
        {
			if (UnityEngine.Random.Range(1, 100) <= 50)
			{
				firstTurn = 0;
			}
			else
			{
				firstTurn = 1;
			}
		}
		
	}
	/// <summary>
	/// Sets the controller on enemySpriteAnimation, the effect object PlayerAttack activates over
	/// the enemy.
	/// </summary>
	public void SetPlayerAnimation(AnimatorOverrideController controller)
    {
		enemySpriteAnimation.GetComponent<Animator>().runtimeAnimatorController = controller;
    }
	/// <summary>
	/// Sets the controller on playerSpriteAnimation, the effect object used for enemy attacks and
	/// self-targeted spells.
	/// </summary>
	public void SetEnemyAnimation(AnimatorOverrideController controller)
    {
		playerSpriteAnimation.GetComponent<Animator>().runtimeAnimatorController = controller;
	}
	/// <summary>
	/// Physical loses flat armor, heat and cold lose a percentage, nature passes as is; each part
	/// is clamped at 0 and truncated to int on its own before summing. Example: 5 physical against
	/// 3 armor gives 2, 20 heat at 25 resistance gives 15, 7 cold at 50 gives 3.5 truncated to 3,
	/// total 20.
	/// </summary>
	public void ResistanceCheckPlayer(Damage damage)
	{
		double physicalCalc = 0, heatCalc = 0, coldCalc = 0, natureCalc = 0;

		//Physical
		physicalCalc = damage.GetPhysicalDamage() - playerArmor;
		if (physicalCalc < 0)
		{
			physicalCalc = 0;
		}
		//Heat
		heatCalc = ((damage.GetHeatDamage() - (damage.GetHeatDamage() / 100d * playerHeatResistance)));
		// Resistance above 100 would make this negative; a negative resistance raises the damage
		// instead.
		if (heatCalc < 0)
		{
			heatCalc = 0;
		}
		//Cold
		coldCalc = damage.GetColdDamage() - ((damage.GetColdDamage() / 100d * playerColdResistance));
		if(coldCalc < 0)
        {
			coldCalc = 0;
        }
		//Nature
		natureCalc = damage.GetNatureDamage();
		damageAfterRes = (int)physicalCalc + (int)heatCalc + (int)coldCalc + (int)natureCalc;
	}
	/// <summary>
	/// Same formula with the enemy's armor and resistances copied in Start.
	/// </summary>
	public void ResistanceCheckEnemy(Damage damage)
    {
		double physicalCalc=0, heatCalc=0, coldCalc=0, natureCalc=0;
		//Physical
		physicalCalc = damage.GetPhysicalDamage() - enemyArmor;
		if(physicalCalc < 0)
        {
			physicalCalc = 0;
        }
		//Heat
		heatCalc=((damage.GetHeatDamage() -(damage.GetHeatDamage()/100d*enemyHeatResistance)));
        if (heatCalc < 0)
        {
			heatCalc = 0;
        }
		//Cold
		coldCalc = damage.GetColdDamage() - ((damage.GetColdDamage() / 100d * enemyColdResistance));
        if (coldCalc < 0)
        {
			coldCalc = 0;
        }
		//Nature
		natureCalc = damage.GetNatureDamage();
		damageAfterRes = (int)physicalCalc + (int)heatCalc + (int)coldCalc + (int)natureCalc;
	}
	/// <summary>
	/// Hides the action buttons while the item window is open.
	/// </summary>
	public void ItemWindowButton()
    {
		itemWindow.SetActive(true);
		buttons.SetActive(false);
    }
	/// <summary>
	/// Creates a button for each potion slot not yet in inventoryButtonList and refreshes the count
	/// on those already there. Child 0 shows the name and child 1 the amount, so the prefab must
	/// keep that order.
	/// </summary>
	public void ItemButtonCreation()
	{
		for (int i = 0; i < potionInventory.Container.Items.Count; i++)
		{
			// Declared inside the loop so each click lambda captures its own slot.
			var slot = potionInventory.Container.Items[i];
			if (inventoryButtonList.ContainsKey(slot))
			{
				inventoryButtonList[potionInventory.Container.Items[i]].transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text = slot.amount.ToString();
			}
			else
			{
				
				GameObject button = Instantiate(itemButtonPrefab);
				
				
				button.transform.SetParent(itemPanel.transform, false);
				button.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = slot.item.name;
				button.transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text = slot.amount.ToString();
				// ItemButtonOnClick finds the slot through the itemID stored on the button below.
				button.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => ItemButtonOnClick(slot.item.name, slot.amount, button));
				button.GetComponent<UnityEngine.UI.Button>().image.sprite = potionInventory.database.GetItem[slot.item.Id].sprite;
				button.GetComponent<InventoryItem>().itemID = slot.item.Id;
				
				inventoryButtonList.Add(slot, button);
                
			}
			
		}
	}
	/// <summary>
	/// Same pass as ItemButtonCreation, run every frame from Update so counts and new slots follow
	/// inventory changes.
	/// </summary>
	public void UpdateInventoryDisplay()
	{
		for (int i = 0; i < potionInventory.Container.Items.Count; i++)
		{
			var slot = potionInventory.Container.Items[i];
			if (inventoryButtonList.ContainsKey(slot))
			{
				inventoryButtonList[potionInventory.Container.Items[i]].transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text = slot.amount.ToString();
			}
			else
			{
                
					GameObject button = Instantiate(itemButtonPrefab);
					button.transform.SetParent(itemPanel.transform, false);
					button.transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().text = slot.item.name;
					button.transform.GetChild(1).GetComponent<UnityEngine.UI.Text>().text = slot.amount.ToString();
					button.GetComponent<UnityEngine.UI.Button>().onClick.AddListener(() => ItemButtonOnClick(slot.item.name, slot.amount, button));
					button.GetComponent<UnityEngine.UI.Button>().image.sprite = potionInventory.database.GetItem[slot.item.Id].sprite;
					button.GetComponent<InventoryItem>().itemID = slot.item.Id;
					
					inventoryButtonList.Add(slot, button);
			    
                
			}
			
		}
	}
	/// <summary>
	/// Uses the clicked potion: a slot whose ID equals the button's itemID and whose type name is
	/// Consumeable is used, the windows close, the item animation plays, and itemButtonClicked
	/// starts a turn in which PlayerAttack does nothing.
	/// </summary>
	void ItemButtonOnClick(string name, int amount, GameObject button)
	{
		for (int i = 0; i < potionInventory.Container.Items.Count; i++)
		{
			InventorySlot slot = potionInventory.Container.Items[i];
			int id = slot.ID;

			if (id == button.GetComponent<InventoryItem>().itemID)
			{
				if (slot.item.type.ToString() == "Consumeable")
				{
					ConsumeableItemObject item = (ConsumeableItemObject)slot.item;
					
					// These two values send PlayerAttack into its item branch.
					attackIsSpell = false;
					isItem = true;
					UsePotion(button, id);
					buttons.SetActive(false);
					itemWindow.SetActive(false);
					itemAnimation.GetComponent<Animator>().runtimeAnimatorController = item.animation;
					StartCoroutine(ItemAnimation());
			 		itemButtonClicked = true;
				}
			}
		}
	}
	/// <summary>
	/// Looks up the potion by id in the database array, shows its text, adds health capped at
	/// playerMaxHealth and mana capped at PlayerData's MaxMana, and adds the potion's experience.
	/// Example: 25 of 30 health plus 10 gives 30.
	/// </summary>
	void UsePotion(GameObject button, int id)
	{
		PotionObject potion = (PotionObject)potionInventory.database.Items[id];

		var restoredHealth = potion.restoredHealth;
		var restoredMana = potion.restoredMana;
		Debug.Log("Übergebene id :" + id);
		ItemUseText(potion.potionType.ToString(), potion.name, restoredHealth, restoredMana);
		
		playerCurrentHealth +=restoredHealth;
		playerCurrentHealth = System.Math.Min(playerMaxHealth, playerCurrentHealth);
		currentMana += restoredMana;
        if (currentMana>PlayerData.Instance.MaxMana)
        {
			currentMana = PlayerData.Instance.MaxMana;
        }
		PlayerData.Instance.CurrentExp += potion.exp;
		//UpdateInventory
		if (potionInventory.RemoveItem(id) == 0)
		{
			Destroy(button);
		}
	}
	/// <summary>
	/// Shows the item effect object for 2 seconds.
	/// </summary>
	IEnumerator ItemAnimation()
    {
		itemAnimation.SetActive(true);
		yield return new WaitForSeconds(2);
		itemAnimation.SetActive(false);
	}
	/// <summary>
	/// Chooses the message by potion type name; any other type leaves the previous text.
	/// </summary>
	public void ItemUseText(string type, string name, int restoredHealth, int restoredMana)
    {
        switch (type)
        {
			case ("HealthPotion"):
				actionText.GetComponent<UnityEngine.UI.Text>().text = "You use a " + name + " and heal for " + restoredHealth;
				break;
			case ("ManaPotion"):
				actionText.GetComponent<UnityEngine.UI.Text>().text = "You use a " + name + " and restore " + restoredMana + " Mana";
				break;


        }

    }
	

}
