/*
 * Names the kinds of game event; members take the values 0 to 24 in declaration order, so
 * reordering them shifts every later value.
 */
namespace AssemblyCSharpfirstpass
{
	public enum GameEventType
	{
		/// <summary>
		/// This member is value zero, so an unset field reads as it.
		/// </summary>
		TurningAngleElectric2D,
		PlayerRotation,
		E2DObstacle,
		PlayerScale,
		DropDownBox,
		RotatingBox,
		BoxStar,
		HeightObs,
		BurstModeFlagElectric2D,
		BGColorAnimPlat2D,
		BGColorBurst,
		BGColorSetParams,
		BGColorBackToOrig,
		BGColorRandomize,
		BGColorRandomizeFade,
		HeightObsPlatformPosition,
		CameraRotationStartStopElectric2D,
		CameraShakeElectric2D,
		CameraOrientationChangePlat2D,
		CameraChangeRotationDirElectric2D,
		CameraRotationSpeedUpDownElectric2D,
		CameraZoomDownUpElectric2D,
		TrailTimeSet,
		TrailWidthSet,
		CameraChasingLatency
	}
}
