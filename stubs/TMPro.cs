// Stand-in for TextMesh Pro: HealthBar imports the namespace but uses nothing from it.
namespace TMPro { }
