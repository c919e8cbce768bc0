using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The trainer panel of the TP screen: the hired trainer's grade, bonus and contract time, or the
/// no-trainer text. The contract running out clears the trainer once.
/// </summary>
public class MyClubPromoteTrainerUI : UIBase
{
	[SerializeField] private Text		text_Trainer;
	[SerializeField] private GameObject	go_TrainerGroup;

	private MyClub.TeamStaffInfo trainerInfo { get { return Singleton<MyClubManager>.Inst.teamStaff.trainer; } }
	private bool isExpireStaff;

	public void Apply()
	{
		isExpireStaff = false == trainerInfo.isVaild || trainerInfo.remainTimer.isExpire;
		SetTrainer();
	}

	public void UpdateTrainer()
	{
		if (isExpireStaff || false == trainerInfo.isVaild)
			return;

		SetTrainer();

		if (trainerInfo.remainTimer.isExpire)
		{
			isExpireStaff = true;
			Singleton<MyClubManager>.Inst.ClearTrainerCoach();
			SetTrainer();
		}
	}

	private void SetTrainer()
	{
		bool isTrainer = trainerInfo.isVaild;
		UIUtil.SetActive(go_TrainerGroup, isTrainer);

		if (isTrainer)
		{
			UIUtil.SetText(text_Trainer, Manage.Utility.GetStringFormat(930622,
				MyClub.Utility.GetStaffGradeName(trainerInfo.grade),
				trainerInfo.rate * 100f,
				Manage.Utility.ToExpireTimerString(trainerInfo.remainTimer)));
		}
		else
		{
			UIUtil.SetText(text_Trainer, Manage.Utility.GetStringFormat(930112, Manage.Utility.GetString(930116)));
		}
	}
}
