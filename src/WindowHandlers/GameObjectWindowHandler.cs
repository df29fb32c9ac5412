namespace WildWestSaga.WindowHandlers
{
    /// <summary>
    /// A window that is its own GameObject: shown means active. It starts hidden unless shown
    /// before its first frame.
    /// </summary>
    public class GameObjectWindowHandler : WindowHandlerBase
    {
        private void Start()
        {
            gameObject.SetActive(IsVisible);
        }

        public override void Show()
        {
            gameObject.SetActive(true);
            base.Show();
        }

        public override void Hide()
        {
            base.Hide();
            gameObject.SetActive(false);
        }
    }
}
