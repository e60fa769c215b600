/*
 * Status with an id and a description; SetChanged can copy a reference's description into it.
 */
using System;

namespace ContractOne.Domain.CommonData;

public class RequestStatus
{
    public RequestStatus()
    {
    }

    public int ID { get; set; }
    public string Description { get; set; }

    public bool SetChanged(RequestStatus reference)
    {
        // A null reference throws before any comparison is made.
        if (reference == null)
            throw new NullReferenceException(nameof(reference));
        
        // Changed only when the IDs match and the texts differ after lowercasing and trimming, so
        // " Open" versus "open" counts as unchanged, and a different ID never counts as changed.
        bool isChanged = ID == reference.ID && Description.ToLower().Trim() != reference.Description.ToLower().Trim();
        if (isChanged)
            Description = reference.Description;
        
        return isChanged;
    }
}
