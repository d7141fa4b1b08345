/*
 * Serializable mission entry made of a type and two integers that builds its own localized
 * description.
 */
using UnityEngine;

[System.Serializable]
public class MissionData {
	// 미션 스크립트 입력이 발견되면 추가한다.
	public enum MissionType {
		Bullseye = 0, SpecScore = 1, TargetScore = 2, ContinueShot = 10, PerfectDouble = 11, PerfectHit = 12
	};

	public MissionType missionType;
	public int missionValue;
	public int missionValue2;
	
	public MissionData (MissionType type, int missionValue, int missionValue2 = 0) {
		this.missionType = type;
		this.missionValue = missionValue;
		this.missionValue2 = missionValue2;
	}

	// 미션에 따른 문자열 반환
	public string GetMissionString() {
		// The key is "mission" plus the enum name, e.g. missionSpecScore; only SpecScore fills {0}
		// with missionValue2, and every other type uses missionValue.
		if (missionType == MissionType.SpecScore) {
			return string.Format(Localization.Get ("mission" + missionType.ToString()), missionValue2);
		} else {
			return string.Format (Localization.Get ("mission" + missionType.ToString ()), missionValue);
		}
	}
}
