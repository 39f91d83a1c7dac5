/// <summary>
/// Callback signatures: one takes a player name, the other a flag and a name.
/// </summary>
public delegate void Player_Info(string name);

public delegate void Rewarded_video_delegate(bool value, string name);
