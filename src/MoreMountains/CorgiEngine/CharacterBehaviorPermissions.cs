/*
 * Serializable group of ability flags, every one true by default, so it appears as an editable
 * nested block in the inspector.
 */
using UnityEngine;

namespace MoreMountains.CorgiEngine
{	
	[System.Serializable]
    public class CharacterBehaviorPermissions
    {
		public bool RunEnabled = true;
		public bool DashEnabled = true;
		public bool JetpackEnabled = true;
		public bool JumpEnabled = true;
		public bool CrouchEnabled = true;
		public bool ShootEnabled = true;
		public bool WallJumpEnabled = true;
		public bool WallClingingEnabled = true;
		public bool MeleeAttackEnabled = true;
		public bool DanglingEnabled = true;
	}
}
