/*
 * Reuses the Simulation wrapping and unwrapping of InternalStreamAndComponents unchanged, under
 * its own Guid.
 */
using System;
using BelneLia.Adb;
using BelneLia.Adb.Interfaces;
using System.Runtime.InteropServices;
using AdsDataMap;

namespace BelneLia.Adb.DataModel
{
[Guid("a1f169fb-b232-440d-87ea-559570becba0")]
internal class InternalStreamConverter : InternalStreamAndComponents
{
}
}
