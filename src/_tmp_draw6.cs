namespace form { public partial class SubForm { private void _draw6(bririlin.unity.ui.Graphics g) { } } }
