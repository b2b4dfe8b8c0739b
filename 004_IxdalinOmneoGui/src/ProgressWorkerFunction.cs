/*
 * Signature for worker code: an IProgress for reporting, plus arguments.
 */
using System;

namespace Ixdalin.Omneo.Gui
{
  public delegate void ProgressWorkerFunction(IProgress progress, object[] args);
}
