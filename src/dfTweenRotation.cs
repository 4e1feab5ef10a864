/*
 * Tweens a rotation by interpolating Euler angles axis by axis along the shorter arc, and combines
 * offsets by quaternion multiplication, where operand order matters.
 */
using UnityEngine;

[AddComponentMenu("Daikon Forge/Tweens/Rotation")]
public class dfTweenRotation : dfTweenComponent<Quaternion>
{
		public override Quaternion offset( Quaternion lhs, Quaternion rhs )
		{
			return lhs * rhs ;
		}

		public override Quaternion evaluate( Quaternion startValue, Quaternion endValue, float time )
		{ 
			var start = startValue.eulerAngles ;
			var end = endValue.eulerAngles ;
			
			return Quaternion.Euler( LerpEuler(start, end, time) );
		}
		
		private static Vector3 LerpEuler( Vector3 startValue, Vector3 endValue, float time )
		{
			return new Vector3(
				LerpAngle(startValue.x, endValue.x, time),
				LerpAngle(startValue.y, endValue.y, time),
				LerpAngle(startValue.z, endValue.z, time) );
		}
		
		private static float LerpAngle( float startValue, float endValue, float time )
		{
			// Repeat maps the difference into 0 to 360, and the next step folds it into -180 to
			// 180. For example, start 350 and end 10 give 20, so t = 0.5 yields 360, not 180.
			var val = Mathf.Repeat(endValue - startValue, 360);
			
			if( val > 180f )
				val -= 360f ;
			
			return startValue + val * time ;
		}

}
