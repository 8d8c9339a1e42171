/*
 * An empty marker attribute that carries no data of its own.
 */
using System;

namespace Peach.Dashboard.KPI.Core
{
    public class FilterAttribute:Attribute
    {
    }
}
