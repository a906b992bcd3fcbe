using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using uTools;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class UIMainDlg : MonoBehaviour
{										// 메인 화면
	public Button btnStart, btnTutorial, btnUsershop, btnRank, btnFacebook, btnReview, btnAchievement, btnNoShowAd, btnUnityAd, btnGiveGold_playcount, btnInappReset, btnCoupon, btnBoss;
	public uTweenScale bossTweenScale;
	public GameObject imgHaveBoss, imgNoHaveBoos;
	public Button btnRank_and, btnAchievement_and;
	public Toggle toggleSound;
	public Text textReview, textUnityAd, textGiveGold_playcount,textGold, textScore, textBastScore, textBestScore_1;
	public UITutorialDlg tutorialDlg;
	public GameObject scoreParent, bestScoreParent, rememberParent;
	public UIQuitDlg quitDlg;
	public UICouponDlg couponDlg;
	public UIBossTutorialDlg bossTutorialDlg;
	public UILiberVemberDlg liberDlg;
	
	public Animation[] aniList;
	public GameObject lockImage;
	float m_time = 0.0f;
	static bool m_isFirset = true;
	bool isFirstAd;
													
	public void Action()							
	{												
		m_time = 0.0f;
		lockImage.SetActive(true);

		foreach(Animation ani in aniList)
		{
			ani.Play("out");
		}
	}

	public bool isOpenDlg { get { return gameObject.activeSelf; } }

	public void Action_update()
	{
		if(!lockImage.activeSelf) return;
		m_time += Time.deltaTime;
		if(m_time >= 0.8f)
		{
			XcSingleton<GameSystemMgr>.Instance.SetState(m_enter_state);
		}
	}

	GameSystemMgr.eSTATE m_enter_state = GameSystemMgr.eSTATE.play;

	long m_gold = -100;
	long m_score = -100;
	long m_bastScore = -100;

	void OnClick_start()
	{										
		XcSingleton<GameLogicMgr>.Instance.SetGameInit();
		m_enter_state = GameSystemMgr.eSTATE.play;
		Action();

		print("初始化广告");

		AndroidJavaClass jo = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		jo.GetStatic<AndroidJavaObject> ("currentActivity").Call("GameADprestrain");
	}										
	
	void OnClick_Boss()
	{
		if(XcSingleton<GameInfoMgr>.Instance.gameData.bossList.Count <= 0)
		{
			if(null != bossTutorialDlg)
			{
				bossTutorialDlg.Open();
			}
			return;
		}
		GameBaseMgr.Instance.OpenBossScene();
	}
	
	void OnClick_Tutorial()
	{
		tutorialDlg.Open();
		
		AndroidJavaClass jo = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		jo.GetStatic<AndroidJavaObject> ("currentActivity").Call("showInters");
		
		print("点击问号");
	}
	void OnClick_Sound(bool _isOn)
	{
		XcSingleton<SoundMgr>.Instance.SetBgmVolume(_isOn ? 0.3f : 0, true);
		XcSingleton<SoundMgr>.Instance.SetEffectSoundVolume(_isOn ? 1.0f : 0, true);
	}
	void OnClick_UserShop()
	{
		m_enter_state = GameSystemMgr.eSTATE.select;
		Action();
		
		AndroidJavaClass jo = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		jo.GetStatic<AndroidJavaObject> ("currentActivity").Call("showInters");
		
		print("点击皮肤");
	}
	void OnClick_Rank()
	{
		CloudMgr.Instance.ShowRanking();
	}
	void OnClick_Facebook()
	{

	}
	void OnClick_Review()
	{
		btnReview.gameObject.SetActive(false);
		ObscuredPrefs.SetBool("review",false);
		ObscuredPrefs.Save();
	}
	void OnClick_Achievement()
	{
		CloudMgr.Instance.ShowAchievement();
	}
	void OnClick_NoShowAd()
	{
		if(InappMgr.Instance.IsHaveInven(0))
			return;
		InappMgr.Instance.SuccsesPurchase(0);
	}
	
	void OnClick_UnityAd()
	{
		print("点击视频=" + transform.name);
		
		AndroidJavaClass jo = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		jo.GetStatic<AndroidJavaObject> ("currentActivity").Call("showVideo",new object[] {transform.name});
	}

	void OnClick_GiveGold_playcount()
	{
		XcSingleton<GameInfoMgr>.Instance.gameData.AddGold(GameDefine.giveGold);

		XcSingleton<GameInfoMgr>.Instance.gameData.SetPlayCount(0);
		XcSingleton<GameInfoMgr>.Instance.gameData.SaveFile();

		btnGiveGold_playcount.gameObject.SetActive(false);
	}

	public void Open()
	{
		gameObject.SetActive(true);
		tutorialDlg.Close();
		quitDlg.Close();
		liberDlg.Close();
		
		if(null != bossTutorialDlg)
		{
			bossTutorialDlg.Close();
		}

		if(ObscuredPrefs.GetBool("tutorial_show", true))
		{
			tutorialDlg.Open();
		}
		if(null != toggleSound)
			toggleSound.isOn = XcSingleton<SoundMgr>.Instance.getEffectSoundVolume > 0.0f;
		
		if(null != lockImage)
			lockImage.SetActive(false);
		
		if(XcSingleton<GameInfoMgr>.Instance.gameData.bossList.Count > 0)
		{
			if(null != imgHaveBoss)
				imgHaveBoss.SetActive(true);
			if(null != imgNoHaveBoos)
				imgNoHaveBoos.SetActive(false);
		}
		else
		{
			if(null != imgHaveBoss)
				imgHaveBoss.SetActive(false);
			if(null != imgNoHaveBoos)
				imgNoHaveBoos.SetActive(true);
		}

		Reward();

		if(ObscuredPrefs.GetBool("show_boss", false))
		{
			if(null != bossTweenScale)
				bossTweenScale.enabled = false;
		}
	}

	void Reward()
	{
		if(m_isFirset)
		{
			if(null != btnUnityAd)
				btnUnityAd.gameObject.SetActive(false);
			if(null != btnGiveGold_playcount)
				btnGiveGold_playcount.gameObject.SetActive(false);
				if(null != btnReview)
				btnReview.gameObject.SetActive(false);
		}
		else
		{
			if(XcSingleton<GameInfoMgr>.Instance.gameData.getPlayCount >= 5)
			{
				if(null != textGiveGold_playcount)
					textGiveGold_playcount.text = GameDefine.giveGold.ToString();
				if(null != btnUnityAd)
					btnUnityAd.gameObject.SetActive(false);
				if(null != btnGiveGold_playcount)
					btnGiveGold_playcount.gameObject.SetActive(true);
				if(null != btnReview)
					btnReview.gameObject.SetActive(false);
			}
			else
			{
				if(Random.Range(0 ,100) < 10 && XcSingleton<GameInfoMgr>.Instance.gameData.getScore > 20 && ObscuredPrefs.GetBool("review",true))
				{
					if(null != textReview)
					{
						textReview.text = 30.ToString();
					}
					
					if(null != btnUnityAd)
						btnUnityAd.gameObject.SetActive(false);
					if(null != btnGiveGold_playcount)
						btnGiveGold_playcount.gameObject.SetActive(false);
					if(null != btnReview)
						btnReview.gameObject.SetActive(true);
				}
				else
				{
				if(Random.Range(0 ,100) < 50 && !m_isFirset)
				{
					if(null != textUnityAd)
					{
						textUnityAd.text = 30.ToString();
					}
					
					if(null != btnUnityAd)
						btnUnityAd.gameObject.SetActive(true);
					if(null != btnGiveGold_playcount)
						btnGiveGold_playcount.gameObject.SetActive(false);
					if(null != btnReview)
						btnReview.gameObject.SetActive(false);
				}
				else
				{
					if(null != btnUnityAd)
						btnUnityAd.gameObject.SetActive(false);
					if(null != btnGiveGold_playcount)
						btnGiveGold_playcount.gameObject.SetActive(false);
					if(null != btnReview)
						btnReview.gameObject.SetActive(false);
				}
				}
			}
		}

		if(m_isFirset)
		{
			if(null != textBestScore_1)
				textBestScore_1.text = MathUtil.GetlongGoldString(XcSingleton<GameInfoMgr>.Instance.gameData.getBaseScore);
						
			if(null != bestScoreParent)
				bestScoreParent.SetActive(false);
			if(null != scoreParent)
				scoreParent.SetActive(false);
			if(null != rememberParent)
				rememberParent.SetActive(true);
			m_isFirset = false;
		}
		else
		{
			if(null != bestScoreParent)
				bestScoreParent.SetActive(true);
			if(null != scoreParent)
				scoreParent.SetActive(true);
			if(null != rememberParent)
				rememberParent.SetActive(false);
		}
	}

	public void Close()
	{
		gameObject.SetActive(false);
	}

	void OnClick_Coupon()
	{
		couponDlg.Open();
	}

	void Awake()
	{
		if(null != tutorialDlg) tutorialDlg.Close();
		if(null != couponDlg) couponDlg.Close();

		if(null != btnCoupon)
		{
			btnCoupon.gameObject.SetActive(false);
			btnCoupon.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnCoupon.onClick.AddListener(OnClick_Coupon);
			
			if(UICouponDlg.IsUseCoupon()) btnCoupon.gameObject.SetActive(false);
		}

		if(null != btnBoss)
		{
			btnBoss.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnBoss.onClick.AddListener(OnClick_Boss);
		}
		if(null != btnStart)
		{
			btnStart.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnStart.onClick.AddListener(OnClick_start);
		}
		if(null != btnTutorial)
		{
			btnTutorial.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnTutorial.onClick.AddListener(OnClick_Tutorial);
		}
		if(null != toggleSound)
		{
			toggleSound.onValueChanged.AddListener(OnClick_Sound);
		}
		if(null != btnUsershop)
		{
			btnUsershop.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnUsershop.onClick.AddListener(OnClick_UserShop);
		}
#if UNITY_ANDROID
		if(null != btnRank_and) btnRank_and.gameObject.SetActive(false);
		if(null != btnRank) btnRank.gameObject.SetActive(false);
#endif
		if(null != btnRank)
		{
			btnRank.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnRank.onClick.AddListener(OnClick_Rank);
			
			btnRank.gameObject.SetActive(false);
		}

		if(null != btnRank_and)
		{
			btnRank_and.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnRank_and.onClick.AddListener(OnClick_Rank);
		}

#if UNITY_ANDROID
		if(null != btnFacebook) btnFacebook.gameObject.SetActive(false);
#endif
		if(null != btnFacebook)
		{
			btnFacebook.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnFacebook.onClick.AddListener(OnClick_Facebook);
		}

		if(null != btnReview)
		{
			btnReview.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnReview.onClick.AddListener(OnClick_Review);
		}
#if UNITY_ANDROID
		if(null != btnAchievement_and) btnAchievement_and.gameObject.SetActive(false);
		if(null != btnAchievement) btnAchievement.gameObject.SetActive(false);
#endif
		if(null != btnAchievement)
		{
			btnAchievement.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnAchievement.onClick.AddListener(OnClick_Achievement);
			
			btnAchievement.gameObject.SetActive(false);

		}

		if(null != btnAchievement_and)
		{
			btnAchievement_and.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnAchievement_and.onClick.AddListener(OnClick_Achievement);
		}

		if(null != btnNoShowAd)
		{
			btnNoShowAd.gameObject.SetActive(false);
			btnNoShowAd.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnNoShowAd.onClick.AddListener(OnClick_NoShowAd);
		}

		if(null != btnUnityAd)
		{
			btnUnityAd.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnUnityAd.onClick.AddListener(OnClick_UnityAd);
		}
		if(null != btnGiveGold_playcount)
		{
			btnGiveGold_playcount.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnGiveGold_playcount.onClick.AddListener(OnClick_GiveGold_playcount);
		}
		if(null != btnInappReset)
		{
			btnInappReset.gameObject.SetActive(false);
			btnInappReset.onClick.AddListener(XcSingleton<SoundMgr>.Instance.PlayBtnSound);
			btnInappReset.onClick.AddListener(OnClick_InappReset);
		}
	}

	void OnClick_InappReset()
	{
		InappMgr.Instance.InappReset();
	}

	void Start()
	{
	}

	public void ResetAdShow()
	{
		if(null != btnNoShowAd)
		{
			if(InappMgr.Instance.IsHaveInven(0))
				btnNoShowAd.gameObject.SetActive(false);
		}
	}

	void Update()
	{
		if( m_gold != XcSingleton<GameInfoMgr>.Instance.gameData.getGold )
		{
			m_gold = XcSingleton<GameInfoMgr>.Instance.gameData.getGold;
			if(null != textGold)
			{
				textGold.text = MathUtil.GetlongGoldString(XcSingleton<GameInfoMgr>.Instance.gameData.getGold);
			}
		}

		if( m_score != XcSingleton<GameInfoMgr>.Instance.gameData.getScore )
		{
			m_score = XcSingleton<GameInfoMgr>.Instance.gameData.getScore;
			if(null != textScore)
			{
				textScore.text = MathUtil.GetlongGoldString(XcSingleton<GameInfoMgr>.Instance.gameData.getScore);
			}
		}

		if( m_bastScore != XcSingleton<GameInfoMgr>.Instance.gameData.getBaseScore )
		{
			m_bastScore = XcSingleton<GameInfoMgr>.Instance.gameData.getBaseScore;
			if(null != textBastScore)
			{
				textBastScore.text = MathUtil.GetlongGoldString(XcSingleton<GameInfoMgr>.Instance.gameData.getBaseScore);
			}
		}
		if(null != btnCoupon &&  btnCoupon.gameObject.activeSelf && UICouponDlg.IsUseCoupon())
		{
			btnCoupon.gameObject.SetActive(false);
		}
		Action_update();
		ExitUpdate();
	}

	public void ExitUpdate()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(couponDlg.isOpen)
			{
				couponDlg.Close();
				return;
			}
			if(quitDlg.isOpenDlg)
			{
				quitDlg.Close();
				return;
			}
			
			if(Random.Range(0 ,100) < 50)
			{
				print("主页随机弹广告");
			}
			
			AndroidJavaClass jo = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
			jo.GetStatic<AndroidJavaObject> ("currentActivity").Call("QuiteGame");
		}
	}

	public void videoCallBack()
	{
		btnUnityAd.gameObject.SetActive(false);
		XcSingleton<GameInfoMgr>.Instance.gameData.AddGold(30);
		XcSingleton<GameInfoMgr>.Instance.gameData.SaveFile();
		
	}
}
