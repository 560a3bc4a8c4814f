/*
 * Project item with a settable id and colour, exposing the non-generic list that contains it.
 */
using System.Collections;
using System.Collections.Generic;

namespace SportsDataInterface.Domain.Projects
{
    public interface IProjectEntity
    {
        string Id { get; set; }

        IList Container { get; }

        string Color { get; set; }
    }
}
