/*
 * Tweens a Vector4 by applying the base Lerp to each of x, y, z and w separately, and offset adds
 * the two vectors component by component.
 */
using UnityEngine;

[AddComponentMenu( "Daikon Forge/Tweens/Vector4" )]
public class dfTweenVector4 : dfTweenComponent<Vector4>
{

		public override Vector4 offset( Vector4 lhs, Vector4 rhs )
		{
			return lhs + rhs ;
		}

		public override Vector4 evaluate( Vector4 startValue, Vector4 endValue, float time )
		{
			return new Vector4(
				Lerp( startValue.x, endValue.x, time ),
				Lerp( startValue.y, endValue.y, time ),
				Lerp( startValue.z, endValue.z, time ),
				Lerp( startValue.w, endValue.w, time ) );
		}

}
