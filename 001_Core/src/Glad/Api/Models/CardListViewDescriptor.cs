/*
 * Descriptor for the "card-list" view type: card fragments with optional filters, a map flag and
 * an empty-results view. Cards starts as an empty list rather than null.
 */
using System;
using System.Collections.Generic;

namespace Glad.Api.Models
{
    [View(Type = "card-list")]
    public class CardListViewDescriptor : ViewDescriptor
    {
        public CardListViewDescriptor()
        {
            Cards = new List<CardViewFragmentDescriptor>();
        }

        public string CardType { get; set; }
        public FilterGroups FilterGroups { get; set; }
        public List<CardViewFragmentDescriptor> Cards { get; set; }

        public bool CanBeMapped { get; set; }

        public NoResultsView NoResults { get; set; }
    }
}
