namespace WildWestSaga.Outlaws {
    /// <summary>
    /// What an outlaw is paid in: cash, or investors (pioneers).
    /// </summary>
    public enum CostType
    {
        Cash,
        Investors
    }
}
