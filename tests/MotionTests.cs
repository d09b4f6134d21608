/// <summary>
/// Runs one 1/60-second frame per test: the gun should reach 90 degrees while the body eases only
/// to 45, and a BodyRotation added to the camera must leave its rotation at identity.
/// </summary>
public class MotionTests : SceneTest
{
    [Fact]
    public void BodyEasesTowardTheGun()
    {
        Input.mousePosition = new(0, 3, 0);
        level.body.GetComponent<BodyRotation>().rotationSpeed = 30;
        Frame();
        // The third argument makes xUnit compare to three decimal places.
        Assert.Equal(90, level.gun.transform.localEulerAngles.z, 3);
        Assert.Equal(45, level.body.transform.localEulerAngles.z, 3);
    }

    [Fact]
    public void CameraRotationIsUndoneAfterEveryFrame()
    {
        var turner = level.camera.AddComponent<BodyRotation>();
        (turner.gun, turner.rotationSpeed) = (level.pivot.transform, 60);
        Frame();
        Assert.Equal(Quaternion.identity, level.camera.transform.rotation);
    }
}
