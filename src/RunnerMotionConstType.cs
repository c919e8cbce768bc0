/// <summary>
/// Runner and batter motion timings in seconds; each value is its row index in the RunnerMotionConst table.
/// </summary>
public enum RunnerMotionConstType
{
	time_hit_ready,
	time_hit,
	time_bunt_hit,
	time_hit_event_delay,
	time_power_swing,
	time_bunt_swing,
	R_time_normal_swing_1,
	R_time_normal_swing_2,
	R_time_normal_swing_3,
	R_time_normal_swing_4,
	R_time_normal_swing_5,
	R_time_normal_swing_6,
	R_time_normal_swing_7,
	R_time_normal_swing_8,
	R_time_normal_swing_9,
	L_time_normal_swing_1,
	L_time_normal_swing_2,
	L_time_normal_swing_3,
	L_time_normal_swing_4,
	L_time_normal_swing_5,
	L_time_normal_swing_6,
	L_time_normal_swing_7,
	L_time_normal_swing_8,
	L_time_normal_swing_9,
}
