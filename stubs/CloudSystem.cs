// Stand-in for the cloud asset that CameraChangeController imports: its namespace only, since nothing
// in it is used.
namespace CloudSystem {
}
