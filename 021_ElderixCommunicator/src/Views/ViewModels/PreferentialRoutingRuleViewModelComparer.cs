namespace Elderix.Communicator.Views.ViewModels
{
    using System.Collections;

    /// <summary>
    /// Orders routing rule rows by their rules' own order (PreferentialRoutingRule.CompareTo);
    /// anything else compares equal.
    /// </summary>
    public class PreferentialRoutingRuleViewModelComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            var left = x as PreferentialRoutingRuleViewModel;
            var right = y as PreferentialRoutingRuleViewModel;
            if (left == null || right == null)
            {
                return 0;
            }

            return left.Rule.CompareTo(right.Rule);
        }
    }
}
