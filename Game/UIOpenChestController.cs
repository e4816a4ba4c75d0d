/*
 * A slot-machine style popup for opening chests: a horizontal EnhancedScroller reel spins and
 * lands on a reward that was already drawn and saved. Buying one chest, several chests or a
 * special chest charges diamonds or a free open, then SetType picks the reel layout and Show draws
 * the rewards, locks the buttons and starts the spin. Each Update drives MoveInfinity, which runs
 * a short start phase and then hands off to MoveOne, MoveTen or MoveSpecial. Those stop once
 * indexLast, recorded by GetCellView, reaches a set cell, and then tween onto indexTarget. The
 * Reward methods play the reveal and unlock the UI 1.5 s later. SetType must run before Show, and
 * the first SetType starts Init, which ends by calling Show(true).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// The class is its own EnhancedScroller delegate: GetNumberOfCells, GetCellViewSize and
/// GetCellView supply the reel's content.
/// </summary>
public class UIOpenChestController : UIPopup
		, IEnhancedScrollerDelegate
{
		public UIChestX10 uiChestX10;
		public Button btnOpenNow, btnClose;
		public Button btnOneChest;
		public Button btnTenChest;
		public Text txtPriceOneChest;
		public Text txtPriceTenChest;
		public Text txtNumChest;

		public Text txtFreeOneChest;
		public GameObject gFree_OneChest;
		public GameObject gVideo_OneChest;
		public GameObject gDiamond_OneChest;

		[SerializeField] EnhancedScroller scroller = null;

		[SerializeField] EnhancedScrollerCellView cellViewPrefab = null;

		/// <summary>
		/// Reward overlay that the Reward methods scale in and hide. GetCellView declares a local
		/// of the same name for pooled reel cells, so that local never touches this field.
		/// </summary>
		[SerializeField] ElementItemChest cellView;

		[SerializeField] ScrollRect scrolRect = null;
		/// <summary>
		/// Shuffled indices into the normal-chest item list, one per reel cell; the Process methods
		/// rebuild it with the won index at position 0.
		/// </summary>
		List<int> listPosItem;
		/// <summary>
		/// Special-chest counterpart of listPosItem, built by GetListItemSpecials with each index
		/// repeated.
		/// </summary>
		List<int> listPosItemSpecials;
		int numberOfCells;
		/// <summary>
		/// indexTarget is the data index every stop tween ends on. MoveOne waits until
		/// indexBeforeTarget is the last visible cell before starting that tween.
		/// </summary>
		[SerializeField] int indexTarget;
		[SerializeField] int indexBeforeTarget;
		/// <summary>
		/// Full reel speed in units per second; tmpSpeed is the working copy that MoveOne and
		/// MoveSpecial reduce and reset back to this.
		/// </summary>
		[SerializeField] float speed = 2850;
		[SerializeField] float speedHold = 250;
		[SerializeField] float timeHold = 4;
		[SerializeField] float timeTween = 5;
		[SerializeField] float speedStart = 200;
		[SerializeField] float timeStart = 0.5f;
		/// <summary>
		/// Main spin direction on the content's x axis; the start phase moves by -dir, the opposite
		/// way.
		/// </summary>
		int dir = -1;
		TypeSpin typeSpin;
		[SerializeField] EnhancedScroller.TweenType tweenType;
		/// <summary>
		/// Set only at the end of Init; until then Show does nothing beyond hiding OpenNow, and
		/// GetCellView does not substitute dataReward into cell 0.
		/// </summary>
		bool isInit = false;
		public Transform transSellection;
		IntProfile priceOneChest;
		/// <summary>
		/// isStart marks the short start phase and isRotaion the main spin; MoveInfinity switches
		/// from the first to the second after timeStart.
		/// </summary>
		public bool isRotaion = false;
		public bool isStart = false;
		[SerializeField] float tmpSpeed = 2850;
		/// <summary>
		/// Shared timer: it counts the start phase, then the hold or reveal interval of the current
		/// Move method. Each stop path resets it to 0.
		/// </summary>
		float timeElapsed;
		public Image imgBtnOneChest;
		public Image imgDiamondOneChest;
		public Image imgBtnTenChest;
		public Image imgDiamondTenChest;
		public Image imgBtnClose;

		/// <summary>
		/// Locks the popup while spinning (grey button sprites, lock icons, close and back
		/// disabled) and restores it afterwards. The buy buttons stay hidden in SPECIAL_CHEST mode
		/// whatever the state.
		/// </summary>
		void SetStateRotation(bool isSpinning)
		{
				if (typeSpin == TypeSpin.SPECIAL_CHEST)
				{
						btnOneChest.gameObject.SetActive(false);
						btnTenChest.gameObject.SetActive(false);
				}
				else
				{
						btnOneChest.gameObject.SetActive(true);
						btnTenChest.gameObject.SetActive(true);
				}
				if (isSpinning)
				{
						imgBtnOneChest.sprite = GameManager.Instance.dataUI.listSpriteButton[4];
						imgDiamondOneChest.sprite = GameManager.Instance.dataUI.diamondLock;

						imgBtnTenChest.sprite = GameManager.Instance.dataUI.listSpriteButton[4];
						imgDiamondTenChest.sprite = GameManager.Instance.dataUI.diamondLock;

						imgBtnClose.sprite = GameManager.Instance.dataUI.sprBtnCloseOff;
						// Blocks the back action while the reel runs; it is cleared again only in
						// the not-spinning branch.
						GameManager.Instance.isNoBack = true;
						btnClose.interactable = false;

						btnOneChest.interactable = false;
						btnTenChest.interactable = false;
				}
				else
				{
						imgBtnOneChest.sprite = GameManager.Instance.dataUI.listSpriteButton[2];
						imgDiamondOneChest.sprite = imgDiamondOneChest.sprite = GameManager.Instance.dataUI.diamond;

						imgBtnTenChest.sprite = GameManager.Instance.dataUI.listSpriteButton[2];
						imgDiamondTenChest.sprite = imgDiamondOneChest.sprite = GameManager.Instance.dataUI.diamond;

						imgBtnClose.sprite = GameManager.Instance.dataUI.sprBtnCloseOn;
						GameManager.Instance.isNoBack = false;
						btnClose.interactable = true;

						btnOneChest.interactable = true;
						btnTenChest.interactable = true;
				}
		}

		/// <summary>
		/// Records how many rewards this open has (numSpin) and the reel size: 28 cells for normal
		/// chests, 24 for special. On the first call it stores the type and starts Init, which then
		/// shows the panel. Later calls need a separate Show(true).
		/// </summary>
		public void SetType(int count, TypeSpin type)
		{
				numSpin = count;
				switch (type)
				{
						case TypeSpin.ONE_CHEST:
								numberOfCells = 28;
								uiChestX10.gameObject.SetActive(false);
								break;
						case TypeSpin.TEN_CHEST:
								numberOfCells = 28;
								uiChestX10.gameObject.SetActive(true);
								uiChestX10.ResetItem();
								break;
						case TypeSpin.SPECIAL_CHEST:
								numberOfCells = 24;
								uiChestX10.gameObject.SetActive(false);
								break;
						default:
								break;
				}

				// Restarts the reveal counter that MoveTen uses to walk through dataReward.
				numRevealed = 0;
				if (!isInit)
				{
						typeSpin = type;
						StartCoroutine(Init());
				}
				else
				{
						if (type != typeSpin)
						{
								// ONE and TEN share the same 28-cell normal list, so only a switch
								// to or from SPECIAL_CHEST changes the cell count and item source
								// and needs a reload.
								if (type == TypeSpin.SPECIAL_CHEST || typeSpin == TypeSpin.SPECIAL_CHEST)
								{
										scroller.ReloadData();
										scroller.RefreshActiveCellViews();
								}
						}
						typeSpin = type;
				}
		}

		/// <summary>
		/// Before Init finishes, only the back lock and OpenNow hiding take effect. After that,
		/// showing refreshes prices and the free-chest state, draws and saves this open's rewards
		/// for the current typeSpin, locks the UI and starts the spin.
		/// </summary>
		public override void Show(bool _isShown, bool isShowAnimation = false)
		{
				if (_isShown)
				{
						GameManager.Instance.isNoBack = true;
				}
				btnOpenNow.gameObject.SetActive(false);
				if (isInit)
				{
						// base.Show runs only on a real visibility change, so a repeat Show(true)
						// from a buy button re-spins without replaying the popup animation.
						if (isShow != _isShown)
						{
								base.Show(_isShown, isShowAnimation);
						}
						if (_isShown)
						{
								GetMaxChestCanBuy();
								CheckStatusOneChest();
								switch (typeSpin)
								{
										case TypeSpin.ONE_CHEST:
												ProcessOneChest();
												break;
										case TypeSpin.TEN_CHEST:
												ProcessTenChest();
												break;
										case TypeSpin.SPECIAL_CHEST:
												ProcessSpecialChest();
												break;
										default:
												break;
								}
								// Locking comes before the spin coroutine, so the buttons are
								// disabled for the whole spin; the Reward and OpenNow paths unlock
								// them.
								SetStateRotation(true);
								StartCoroutine(StartRotatiton());
						}
				}
		}

		/// <summary>
		/// One-time setup: allocates ten reward slots (the most a multi-open uses), wires the
		/// button listeners, builds the cumulative rate tables and the initial shuffles, then
		/// aligns the reel on cell 0. isInit is set only after both 0.1 s waits, and the closing
		/// Show(true) performs the first draw and spin.
		/// </summary>
		IEnumerator Init()
		{
			if(dataReward == null)
			{
				dataReward = new InfoElementChest[10];
				for(int i = 0; i < dataReward.Length; i++)
				{
					dataReward[i] = new InfoElementChest();
				}
			}
				if (typeSpin == TypeSpin.SPECIAL_CHEST)
				{
						btnOneChest.gameObject.SetActive(false);
						btnTenChest.gameObject.SetActive(false);
				}
				else
				{
						btnOneChest.gameObject.SetActive(true);
						btnTenChest.gameObject.SetActive(true);
				}
				btnOpenNow.gameObject.SetActive(false);
				// Listeners are added here and nowhere else, so they are wired once per Init run.
				btnOpenNow.onClick.AddListener(OpenNow);
				GetInfoTableRate();
				GetInfoTableSpecialRate();
				priceOneChest = new IntProfile(30);
				btnClose.onClick.AddListener(UIMainMenuController.Instance.ClosePanelGiftChestNew);
				btnOneChest.onClick.AddListener(BuyOneChest);
				btnTenChest.onClick.AddListener(BuyTenChest);
				scroller.Delegate = this;
				// 28 indices for the 28-cell normal reel, matching numberOfCells for ONE_CHEST and
				// TEN_CHEST.
				listPosItem = Helper.GenerateRandom(28, 0, 28);
				listPosItemSpecials = GetListItemSpecials();
				tmpSpeed = speed;
				// At this point isInit is still false, so this jump lays out cells from the
				// shuffled lists only.
				yield return new WaitForSeconds(0.1f);
				scroller.JumpToDataIndex(0, 0.5f, 0.5f, false, EnhancedScroller.TweenType.linear, 0);
				yield return new WaitForSeconds(0.1f);
				isInit = true;
				Show(true);
		}

		/// <summary>
		/// Repeats the generated indices to fill the special reel: the first six entries are
		/// appended three more times (18 appends). With six values, that gives 24 entries, the
		/// SPECIAL_CHEST cell count; e.g. [3,0,5,1,4,2] becomes that sequence four times.
		/// </summary>
		public List<int> GetListItemSpecials()
		{
				List<int> list = Helper.GenerateRandom(6, 0, 6);
				for (int i = 0; i < 18; i++)
				{
						list.Add(list[i % 6]);
				}
				return list;
		}

		/// <summary>
		/// Waits 0.5 s before the start phase begins, then shows OpenNow a further 1 s later, so
		/// the skip button is unavailable at the very start of a spin.
		/// </summary>
		IEnumerator StartRotatiton()
		{
				yield return new WaitForSeconds(0.5f);
				isStart = true;
				yield return new WaitForSeconds(1f);
				btnOpenNow.gameObject.SetActive(true);

		}

		/// <summary>
		/// Fills each pooled cell from the shuffled list for its data index, except cell 0 after
		/// Init, which shows the final reward dataReward[numSpin - 1], where the reel stops. For
		/// numSpin 1 that is dataReward[0]; for numSpin 6 it is dataReward[5].
		/// </summary>
		public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
		{
				ElementItemChest cellView = scroller.GetCellView(cellViewPrefab) as ElementItemChest;
				// Every time a cell is built, the reel's last visible data index is stored here;
				// the Move methods poll it to decide when to stop or reveal.
				indexLast = scroller.EndDataIndex;
				if (dataIndex == 0 && isInit)
				{
						cellView.SetInfo(dataReward[numSpin - 1]);
				}
				else
				{
						if (typeSpin == TypeSpin.SPECIAL_CHEST)
						{
								cellView.SetInfo(UIMainMenuController.Instance.dataLobby.uiChestData.GetItemSpecialChest(listPosItemSpecials[dataIndex]));
						}
						else
						{
								cellView.SetInfo(UIMainMenuController.Instance.dataLobby.uiChestData.GetItemNormalChest(listPosItem[dataIndex]));
						}
				}

				cellView.cellIdentifier = dataIndex.ToString();

				return cellView;
		}

		public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
		{
				return 100;
		}

		public int GetNumberOfCells(EnhancedScroller scroller)
		{
				return numberOfCells;
		}

		protected override void Update()
		{
				MoveInfinity();
		}

		/// <summary>
		/// Called every frame. During the start phase the content moves at speedStart opposite to
		/// dir until timeElapsed reaches timeStart. It then resets the timer, enables isRotaion and
		/// dispatches to the Move method for typeSpin.
		/// </summary>
		public void MoveInfinity()
		{
				if (isStart)
				{
						timeElapsed += Time.deltaTime;
						if (timeElapsed >= timeStart)
						{
								isStart = false;
								isRotaion = true;
								timeElapsed = 0;
						}

						// -dir here versus dir in the Move methods makes the start phase travel
						// the opposite way to the main spin.
						scrolRect.content.AddLocalPositionX(Time.deltaTime * speedStart * -dir);
				}
				else
				{
						switch (typeSpin)
						{
								case TypeSpin.ONE_CHEST:
										MoveOne();
										break;
								case TypeSpin.TEN_CHEST:
										MoveTen();
										break;
								case TypeSpin.SPECIAL_CHEST:
										MoveSpecial();
										break;
								default:
										MoveOne();
										break;
						}
				}
		}
		/// <summary>
		/// Single-chest spin: full speed for the first 0.5 s, then slows by 10 per frame until it
		/// is no longer above speedHold. With the defaults, 2850 drops to 250 after 260 frames. It
		/// runs only while isRotaion is set.
		/// </summary>
		void MoveOne()
		{
				if ((scrolRect.content) && isRotaion)
				{

						// The reduction is per Update call, so the time taken to slow down depends
						// on the frame rate.
						if (timeElapsed > 0.5f && tmpSpeed > speedHold)
						{
								tmpSpeed -= 10;
						}
						scrolRect.content.AddLocalPositionX(Time.deltaTime * tmpSpeed * dir);
						if (timeElapsed < timeHold)
						{
								timeElapsed += Time.deltaTime;
						}
						else
						{
								// After timeHold the reel keeps running until indexBeforeTarget is
								// the last visible cell, then tweens onto indexTarget over
								// timeTween. timeElapsed and tmpSpeed are reset here so the next spin
								// starts from full speed.
								if (indexLast == indexBeforeTarget)
								{
										isRotaion = false;
										timeElapsed = 0;
										tmpSpeed = speed;
										scroller.JumpToDataIndex(indexTarget, 0.5f, 0.5f, false, tweenType, timeTween, RewardOne);
								}
						}
				}
		}

		/// <summary>
		/// Multi-chest spin at constant full speed. Every time at least 2 s have passed and cell 26
		/// is the last visible, it reveals the next reward. The final reward instead stops the reel
		/// and tweens onto indexTarget over 0.3 s before revealing. For numSpin 3, reveals come at
		/// about 2 s and 4 s, then the stop at about 6 s or later.
		/// </summary>
		void MoveTen()
		{
				if ((scrolRect.content) && isRotaion)
				{
						scrolRect.content.AddLocalPositionX(Time.deltaTime * speed * dir);

						if (numRevealed < numSpin)
						{
								timeElapsed += Time.deltaTime;
								if (timeElapsed > 2.0f)
								{
										// Only the last reward stops the reel, because the reel's
										// cell 0 holds dataReward[numSpin - 1].
										if (numRevealed == numSpin - 1)
										{
												if (indexLast == 26)
												{
														isRotaion = false;
														scroller.JumpToDataIndex(indexTarget, 0.5f, 0.5f, false, tweenType, 0.3f, () =>
														{
																timeElapsed = 0;
																RewardTen(numRevealed);
																numRevealed++;
																StartCoroutine(IERewardCompleteTen());
														});
												}
										}
										else if (indexLast == 26)
										{
												// Earlier rewards are revealed while the reel keeps
												// moving; the timer restarts so the next reveal
												// waits another 2 s.
												timeElapsed = 0;
												RewardTen(numRevealed);
												numRevealed++;
										}
								}

						}
						else
						{
								isRotaion = false;
						}
				}
		}
		/// <summary>
		/// Same deceleration and hold as MoveOne, but for the 24-cell special reel it waits for
		/// cell 20 to be the last visible instead of indexBeforeTarget.
		/// </summary>
		void MoveSpecial()
		{
				if ((scrolRect.content) && isRotaion)
				{

						if (timeElapsed > 0.5f && tmpSpeed > speedHold)
						{
								tmpSpeed -= 10;
						}
						scrolRect.content.AddLocalPositionX(Time.deltaTime * tmpSpeed * dir);
						if (timeElapsed < timeHold)
						{
								timeElapsed += Time.deltaTime;
						}
						else
						{
								if (indexLast == 20)
								{
										isRotaion = false;
										timeElapsed = 0;
										tmpSpeed = speed;
										scroller.JumpToDataIndex(indexTarget, 0.5f, 0.5f, false, tweenType, timeTween, RewardSpecial);
								}
						}
				}
		}

		/// <summary>
		/// Single-chest reveal on the overlay: a quick pop to 1.5, an elastic settle to 1.45, then
		/// back to 1 and hidden. The selection frame pulses at the same time, and the UI unlocks
		/// 1.5 s later.
		/// </summary>
		void RewardOne()
		{
				btnOpenNow.gameObject.SetActive(false);
				cellView.SetInfo(dataReward[0]);
				cellView.gameObject.SetActive(true);
				if (cellView != null)
				{
						cellView.transform.DOScale(1.5f, Time.deltaTime * 2).OnComplete(() =>
						{
								cellView.transform.DOScale(1.45f, 0.5f).SetEase(Ease.OutElastic).OnComplete(() =>
								{
										cellView.transform.DOScale(1f, 0.3f).OnComplete(() =>
										{
												cellView.gameObject.SetActive(false);
										});
								});
						});

						transSellection.transform.DOScale(1.5f, Time.deltaTime).OnComplete(() =>
						{
								transSellection.transform.DOScale(1f, 0.3f).SetDelay(0.55f);
						});
						StartCoroutine(IERewardCompleteOne());
				}
		}
		/// <summary>
		/// Reveals reward number index on the overlay with a pop and shake. Once the overlay is
		/// hidden, it sends the same data to uiChestX10.Move for that slot.
		/// </summary>
		void RewardTen(int index)
		{
				InfoElementChest data = dataReward[index];
				cellView.SetInfo(data);
				cellView.gameObject.SetActive(true);
				if (cellView != null)
				{

						cellView.transform.DOScale(1.5f, 0.15f).OnComplete(() =>
						{
								cellView.transform.DOShakeScale(0.45f, 0.2f, 10, 0.0f, false).OnComplete(() =>
								{
										cellView.transform.DOScale(1f, 0.3f).OnComplete(() =>
										{
												cellView.gameObject.SetActive(false);
												// Handing off only after the overlay shrinks keeps
												// the overlay and the slot from showing the same
												// item together.
												uiChestX10.Move(data, index);
										});
								});
						});

						transSellection.transform.DOScale(1.5f, 0.05f).OnComplete(() =>
						{
								transSellection.transform.DOScale(1f, 0.3f).SetDelay(0.55f);
						});
				}
		}
		/// <summary>
		/// Same reveal sequence as RewardOne for the special chest's single reward in
		/// dataReward[0].
		/// </summary>
		void RewardSpecial()
		{
				btnOpenNow.gameObject.SetActive(false);
				cellView.SetInfo(dataReward[0]);
				cellView.gameObject.SetActive(true);
				if (cellView != null)
				{
						cellView.transform.DOScale(1.5f, Time.deltaTime * 2).OnComplete(() =>
						{
								cellView.transform.DOScale(1.45f, 0.5f).SetEase(Ease.OutElastic).OnComplete(() =>
								{
										cellView.transform.DOScale(1f, 0.3f).OnComplete(() =>
										{
												cellView.gameObject.SetActive(false);

										});
								});
						});

						transSellection.transform.DOScale(1.5f, Time.deltaTime).OnComplete(() =>
						{
								transSellection.transform.DOScale(1f, 0.3f).SetDelay(0.55f);
						});
						StartCoroutine(IERewardCompleteOne());
				}
		}

		/// <summary>
		/// Delays the unlock so the reveal tweens have time to play before the buttons become
		/// usable again.
		/// </summary>
		IEnumerator IERewardCompleteOne()
		{
				yield return new WaitForSeconds(1.5f);
				SetStateRotation(false);
		}
		IEnumerator IERewardCompleteTen()
		{
				btnOpenNow.gameObject.SetActive(false);
				yield return new WaitForSeconds(1.5f);
				SetStateRotation(false);
		}

		/// <summary>
		/// Skips the spin: hides the overlay and flying item, stops all Move logic, resets speed
		/// and timer, and jumps instantly (tween time 0) to indexTarget. Rewards were already saved
		/// in Show, so this only changes the presentation.
		/// </summary>
		void OpenNow()
		{
				btnOpenNow.gameObject.SetActive(false);
				cellView.gameObject.SetActive(false);
				uiChestX10.itemMove.gameObject.SetActive(false);
				isRotaion = false;
				timeElapsed = 0;
				tmpSpeed = speed;
				switch (typeSpin)
				{
						case TypeSpin.ONE_CHEST:
								scroller.JumpToDataIndex(indexTarget, 0.5f, 0.5f, false, EnhancedScroller.TweenType.linear, 0, RewardOne);
								break;
						case TypeSpin.TEN_CHEST:
								// In multi-chest mode, every reward is written straight into its
								// slot by index, including any already revealed during the spin.
								scroller.JumpToDataIndex(indexTarget, 0.5f, 0.5f, false, EnhancedScroller.TweenType.linear, 0, () =>
								{
										for (int i = 0; i < numSpin; i++)
										{
												uiChestX10.SetData(dataReward[i], i);
										}
										SetStateRotation(false);
								});

								break;
						case TypeSpin.SPECIAL_CHEST:
								scroller.JumpToDataIndex(indexTarget, 0.5f, 0.5f, false, EnhancedScroller.TweenType.linear, 0, RewardSpecial);
								break;
						default:
								break;
				}
		}
		#region Info chest one
		/// <summary>
		/// A free open takes priority over diamonds. Otherwise the price check and deduction come
		/// before SetType and Show, so the reward draw happens only after payment.
		/// </summary>
		void BuyOneChest()
		{
				Singleton<SoundManager>.Instance.PlayFxSound("button-click 1");
				if (isFreeOneChest)
				{
						// Consumes one free open (ShopChest) before showing. CheckStatusOneChest then
						// updates the free count or switches to the diamond price.
						GameManager.Instance.profileUser.SetQuantityFreeOpenChest((int)ChestType.ShopChest, -1);
						CheckStatusOneChest();
						SetType(1, TypeSpin.ONE_CHEST);
						Show(true);
				}
				else
				{
						// Helper.GetPriceChest turns the base price held in priceOneChest into the
						// diamond cost used for both the check and the deduction.
						if (GameManager.Instance.profileUser.GetDiamond() < Helper.GetPriceChest(priceOneChest.Value))
						{
								UIMainMenuController.Instance.ShowNotEnoughResourcesPanel(true, SkyForce.TypeNotEnough.Diamond);
						}
						else
						{
								GameManager.Instance.profileUser.AddDiamond(-Helper.GetPriceChest(priceOneChest.Value), Analytics.TREASURE, false);
								SetType(1, TypeSpin.ONE_CHEST);
								Show(true);
						}
				}
		}

		/// <summary>
		/// Recomputes how many chests fit before checking, so the charge is the unit price times
		/// numTenChest. SetType then makes numSpin match what was paid.
		/// </summary>
		void BuyTenChest()
		{
				Singleton<SoundManager>.Instance.PlayFxSound("button-click 1");
				GetMaxChestCanBuy();
				if (GameManager.Instance.profileUser.GetDiamond() < Helper.GetPriceChest(priceOneChest.Value) * numTenChest)
				{
						UIMainMenuController.Instance.ShowNotEnoughResourcesPanel(true, SkyForce.TypeNotEnough.Diamond);
				}
				else
				{
						GameManager.Instance.profileUser.AddDiamond(-Helper.GetPriceChest(priceOneChest.Value) * numTenChest, Analytics.TREASURE, false);
						SetType(numTenChest, TypeSpin.TEN_CHEST);
						Show(true);
				}
		}
		int numTenChest;
		/// <summary>
		/// Sets the multi-open count and its labels. It is the affordable count when that is 2 to
		/// 9, and 10 otherwise, including when fewer than 2 are affordable, which then fails the
		/// purchase check. E.g. unit price 30 and 200 diamonds gives 6 chests and 180.
		/// </summary>
		void GetMaxChestCanBuy()
		{
				int numChest = GameManager.Instance.profileUser.GetDiamond() / Helper.GetPriceChest(priceOneChest.Value);
				if (numChest > 1 && numChest < 10)
				{
						numTenChest = numChest;
				}
				else
				{
						numTenChest = 10;
				}
				txtNumChest.text = string.Format(Localization.Get("lb_open_x"), numTenChest);
				txtPriceTenChest.text = (Helper.GetPriceChest(priceOneChest.Value) * numTenChest).ToString();
				txtPriceOneChest.text = Helper.GetPriceChest(priceOneChest.Value).ToString();
		}

		/// <summary>
		/// Resets the one-chest price badge: all three states are hidden, then either the free
		/// badge (set inside ChechFreeOneChest) or the diamond badge is shown. The video badge is
		/// never turned on here.
		/// </summary>
		void CheckStatusOneChest()
		{
				if (UIMainMenuController.Instance.chestController != null)
				{
						UIMainMenuController.Instance.chestController.RefreshChest();
				}
				HideAllStatusOneChest();
				isFreeOneChest = ChechFreeOneChest();
				if (isFreeOneChest)
				{
						return;
					
				}
				gDiamond_OneChest.SetActive(true);
		}
		bool isFreeOneChest;
		/// <summary>
		/// Reads the remaining free ShopChest opens; if any remain, it shows the free badge with
		/// the count, e.g. two opens left gives the localized free label followed by " (x2)".
		/// </summary>
		bool ChechFreeOneChest()
		{
				int numFreeChest = GameManager.Instance.profileUser.GetQuantityFreeOpenChest((int)ChestType.ShopChest);
				if (numFreeChest > 0)
				{
						isFreeOneChest = true;
						gFree_OneChest.SetActive(true);
						txtFreeOneChest.text = string.Format(Localization.Get("lb_free") + " (x{0})", numFreeChest);
						return true;
				}
				return false;
		}

		void HideAllStatusOneChest()
		{
				gFree_OneChest.SetActive(false);
				gVideo_OneChest.SetActive(false);
				gDiamond_OneChest.SetActive(false);
		}

		List<float> tableRate;
		List<float> tableRateSpacial;
		/// <summary>
		/// Weighted pick over the cumulative table: a value in [0, 100) maps to the first entry
		/// whose running total exceeds it. Percents 50, 30, 20 give 50, 80, 100, so 65 picks index
		/// 1. If totals stay below 100, large draws fall to the last index; an empty table returns
		/// -1.
		/// </summary>
		int RandomOne()
		{
				float rand = Random.Range(0f, 100f);
				for (int i = 0; i < tableRate.Count; i++)
				{
						if (rand < tableRate[i])
						{
								return i;
						}
				}
				return tableRate.Count - 1;
		}

		int RandomOne_Specials()
		{
				float rand = Random.Range(0f, 100f);
				for (int i = 0; i < tableRateSpacial.Count; i++)
				{
						if (rand < tableRateSpacial[i])
						{
								return i;
						}
				}
				return tableRateSpacial.Count - 1;
		}

		/// <summary>
		/// Turns each item's percent into a running total, so tableRate[i] is the upper bound of
		/// item i's range for RandomOne.
		/// </summary>
		void GetInfoTableRate()
		{
				List<InfoElementChest> list = UIMainMenuController.Instance.dataLobby.uiChestData.listItemNormalChest;
				tableRate = new List<float>();
				float total = 0;
				for (int i = 0; i < list.Count; i++)
				{
						total += list[i].percent;
						tableRate.Add(total);
				}
		}

		void GetInfoTableSpecialRate()
		{
				List<InfoElementChest> list = UIMainMenuController.Instance.dataLobby.uiChestData.listItemSpecialChest;
				tableRateSpacial = new List<float>();
				float total = 0;
				for (int i = 0; i < list.Count; i++)
				{
						total += list[i].percent;
						tableRateSpacial.Add(total);
				}
		}

		/// <summary>
		/// Uniform pick from a fixed list. Random.Range with int arguments excludes the upper
		/// bound, so every listed entry is reachable and none beyond it. The other Get_ methods
		/// work the same way.
		/// </summary>
		public GiftCodeType Get_EVOLUTION_CARD_SHIP()
		{
				GiftCodeType[] listType = new GiftCodeType[10]
				{
					GiftCodeType.FRAG_SHIP1,
					GiftCodeType.FRAG_SHIP2,
					GiftCodeType.FRAG_SHIP3,
					GiftCodeType.FRAG_SHIP4,
					GiftCodeType.FRAG_SHIP6_HAWK,
					GiftCodeType.FRAG_SHIP7_DARKBAT,
					GiftCodeType.FRAG_SHIP8_TR15,
					GiftCodeType.FRAG_SHIP9,
					GiftCodeType.FRAG_SHIP10,
					GiftCodeType.FRAG_SHIP_12_PARROT,
				};
				int ran = Random.Range(0, listType.Length);
				return listType[ran];
		}
		public GiftCodeType Get_EVOLUTION_CARD_MINISHIP()
		{
				GiftCodeType[] listType = new GiftCodeType[12]
				{
					//Arms
					GiftCodeType.FRAG_AE_SIX_GUN,
					GiftCodeType.FRAG_AE_GRENNADE,
					GiftCodeType.FRAG_AE_BURST_GUN,
					GiftCodeType.FRAG_AE_LASER_ROD,

					//Support
					GiftCodeType.FRAG_SE_FLY,
					GiftCodeType.FRAG_SE_MOSQUITO,
					GiftCodeType.FRAG_SE_BEE,
					GiftCodeType.FRAG_SE_BUTTERFLY,

					//Satellite sheild
					GiftCodeType.FRAG_SATELLITE_LASER_INGOT,
					GiftCodeType.FRAG_SATELLITE_ICE_SHIELD,
					GiftCodeType.FRAG_SATELLITE_FLASH_LIGHT,
					GiftCodeType.FRAG_SATELLITE_BEETLE,
				};
				int ran = Random.Range(0, listType.Length);
				return listType[ran];
		}

		public GiftCodeType Get_MATERIAL()
		{
				GiftCodeType[] listType = new GiftCodeType[3]
				{
					GiftCodeType.GEAR,
					GiftCodeType.NUT,
					GiftCodeType.GAS,
				};
				int ran = Random.Range(0, listType.Length);
				return listType[ran];
		}

		public GiftCodeType Get_DEVICES_BLUE()
		{
				GiftCodeType[] listType = new GiftCodeType[9]
				{
					//Blue Iron 2
					GiftCodeType.DEVICE_IRON2_GUN,
					GiftCodeType.DEVICE_IRON2_ARMOR,
					GiftCodeType.DEVICE_IRON2_WING,

					//Blue Steel 2
					GiftCodeType.DEVICE_STEEL2_GUN,
					GiftCodeType.DEVICE_STEEL2_ARMOR,
					GiftCodeType.DEVICE_STEEL2_WING,

					//Blue Platium
					GiftCodeType.DEVICE_PLATIUM2_GUN,
					GiftCodeType.DEVICE_PLATIUM2_ARMOR,
					GiftCodeType.DEVICE_PLATIUM2_WING,
				};
				int ran = Random.Range(0, listType.Length);
				return listType[ran];
		}

		public GiftCodeType Get_DEVICES_YELLOW()
		{
				GiftCodeType[] listType = new GiftCodeType[6]
				{
					//Yellow Light 
					GiftCodeType.DEVICE_YELLOW_LIGHT_GUN,
					GiftCodeType.DEVICE_YELLOW_LIGHT_ARMOR,
					GiftCodeType.DEVICE_YELLOW_LIGHT_WING,

					//DARK
					GiftCodeType.DEVICE_YELLOW_DARK_ARMOR,
					GiftCodeType.DEVICE_YELLOW_DARK_GUN,
					GiftCodeType.DEVICE_YELLOW_DARK_WING
				};
				int ran = Random.Range(0, listType.Length);
				return listType[ran];
		}

		/// <summary>
		/// Draws the single normal reward, copies its quantity and a concrete gift type into
		/// dataReward[0], and saves it at once, before any animation. It then reshuffles the reel
		/// around the drawn index.
		/// </summary>
		void ProcessOneChest()
		{
				int ran = RandomOne();
				dataReward[0].quantity = UIMainMenuController.Instance.dataLobby.uiChestData.GetItemNormalChest(ran).quantity;
				dataReward[0].typeReward = GetGiftTypeRandom(UIMainMenuController.Instance.dataLobby.uiChestData.GetItemNormalChest(ran).typeReward);
				Helper.SaveGift(dataReward[0].typeReward, dataReward[0].quantity);
				if (listPosItem != null)
				{
						listPosItem.Clear();
				}
				listPosItem = Helper.GenerateRandom(28, 0, 28);
				int slotWon = 0;
				for (int i = 0; i < listPosItem.Count; i++)
				{
						if (listPosItem[i] == ran)
						{
								slotWon = i;
								break;
						}
				}
				// The drawn index is swapped into slot 0 so data cell 0 matches the won reward
				// while every other shuffled entry is kept. If ran is not found, slotWon stays
				// 0 and slot 0 is simply overwritten.
				listPosItem[slotWon] = listPosItem[0];
				listPosItem[0] = ran;
		}

		int[] listIndexReward;
		/// <summary>
		/// Draws numSpin rewards (at most 10, the size of both arrays) and saves each immediately.
		/// The reel is reshuffled around the last one, because that is the reward the reel stops
		/// on.
		/// </summary>
		void ProcessTenChest()
		{
				if (listIndexReward == null)
				{
						listIndexReward = new int[10];
				}
				for (int i = 0; i < numSpin; i++)
				{
						listIndexReward[i] = RandomOne();
						dataReward[i].quantity = UIMainMenuController.Instance.dataLobby.uiChestData.GetItemNormalChest(listIndexReward[i]).quantity;
						dataReward[i].typeReward = GetGiftTypeRandom(UIMainMenuController.Instance.dataLobby.uiChestData.GetItemNormalChest(listIndexReward[i]).typeReward);
						Helper.SaveGift(dataReward[i].typeReward, dataReward[i].quantity);
				}

				listPosItem = Helper.GenerateRandom(28, 0, 28);
				int slotWon = 0;
				for (int i = 0; i < listPosItem.Count; i++)
				{
						// Only the final index needs a place on the reel; earlier rewards appear
						// through the overlay while spinning.
						if (listPosItem[i] == listIndexReward[numSpin - 1])
						{
								slotWon = i;
								break;
						}
				}
				listPosItem[slotWon] = listPosItem[0];
				listPosItem[0] = listIndexReward[numSpin - 1];
		}

		/// <summary>
		/// Special-chest version of ProcessOneChest using the special rate table and the 24-entry
		/// repeated list.
		/// </summary>
		void ProcessSpecialChest()
		{
				int ran = RandomOne_Specials();
				dataReward[0].quantity = UIMainMenuController.Instance.dataLobby.uiChestData.GetItemSpecialChest(ran).quantity;
				dataReward[0].typeReward = GetGiftTypeRandom(UIMainMenuController.Instance.dataLobby.uiChestData.GetItemSpecialChest(ran).typeReward);
				Helper.SaveGift(dataReward[0].typeReward, dataReward[0].quantity);
				if (listPosItemSpecials != null)
				{
						listPosItemSpecials.Clear();
				}
				listPosItemSpecials = GetListItemSpecials();
				int slotWon = 0;
				for (int i = 0; i < listPosItemSpecials.Count; i++)
				{
						// Each index appears several times in the repeated list, so only its first
						// occurrence is swapped into position 0.
						if (listPosItemSpecials[i] == ran)
						{
								slotWon = i;
								break;
						}
				}
				listPosItemSpecials[slotWon] = listPosItemSpecials[0];
				listPosItemSpecials[0] = ran;
		}
		#endregion
		#region Tach bai


		/// <summary>
		/// numSpin is the number of rewards in the current open and numRevealed how many MoveTen
		/// has shown so far. indexLast holds the last visible data index from GetCellView, and
		/// dataReward holds this open's drawn rewards.
		/// </summary>
		int numSpin;
		int numRevealed;
		[SerializeField] float indexLast;
		InfoElementChest[] dataReward;
		#endregion

		/// <summary>
		/// Category types are replaced by a random concrete item from the matching Get_ list; any
		/// other type is returned as is.
		/// </summary>
		GiftCodeType GetGiftTypeRandom(GiftCodeType type)
		{
				GiftCodeType typeRandom;
				switch (type)
				{
						case GiftCodeType.EVOLUTION_CARD_SHIP:
								typeRandom = Get_EVOLUTION_CARD_SHIP();
								break;
						case GiftCodeType.EVOLUTION_CARD_MINISHIP:
								typeRandom = Get_EVOLUTION_CARD_MINISHIP();
								break;
						case GiftCodeType.MATERIAL:
								typeRandom = Get_MATERIAL();
								break;
						case GiftCodeType.DEVICES_BLUE:
								typeRandom = Get_DEVICES_BLUE();
								break;
						case GiftCodeType.DEVICES_YELLOW:
								typeRandom = Get_DEVICES_YELLOW();
								break;
						default:
								typeRandom = type;
								break;
				}
				return typeRandom;
		}
}
