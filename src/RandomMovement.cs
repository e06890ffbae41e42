using UnityEngine;

/// <summary>
/// The mover that bosses, spawners and the player's level-ending flight carry or add at run time:
/// Boss3RandomMovement's movement through the children of source. With overrideUpdateCallBack set
/// the caller times what follows itself, so at the end of a run that does not loop the mover stops
/// instead of sending AnimationEnded.
/// </summary>
public class RandomMovement : Boss3RandomMovement
{
	public bool overrideUpdateCallBack;

	protected override void onMovementEnded()
	{
		if (overrideUpdateCallBack)
		{
			enabled = false;
		}
		else
		{
			base.onMovementEnded();
		}
	}
}
