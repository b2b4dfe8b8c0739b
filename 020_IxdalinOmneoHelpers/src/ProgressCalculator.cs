namespace Ixdalin.Omneo.Helpers
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary> <para>Progress calculator class for the Omneo framework.</para>
    /// 
    /// <para>The class has methods to calculate progress using various mechanisms.
    ///              Static methods taking 2 value arguments like <strong>CalculateProgress(currentValue, endValue)</strong>
    ///              just calculates the actual percentage using:</para>
    /// 
    /// <para><em> result (%) = ( currentValue / endValue ) *100  </em></para>
    /// 
    /// <para>Static methods taking <em>partStartPercentage and partTotalPercentage</em>
    ///              arguments like CalculateProgresspartStartPercentage, partTotalPercentage, currentValue, endValue)<strong></strong>
    ///              calculate the result based on ´between ranges´. Meaning the result is mapped to a range between <em>partStartPercentage</em>
    ///              and <em>partStartPercentage + partTotalPercentage</em>. This is primarily used when a sub-task needs to report an actual
    ///              progress percentage status in ranged out of the overall calculation. E.g. a subTask with <em>partStartPercentage = 50</em>
    ///              and <em>partTotalPercentage = 50</em> will report </p>
    /// 
    /// <para>Progress = 50% when actual progress percentage = 100%</p>
    /// 
    /// <para>Progress = 75% when actual progress percentage = 50% (0% + (50%/2) )</p>
    /// 
    /// <para>Progress = 50% when actual progress percentage = 0% (0% + (0%/2) )</p>
    /// 
    /// <para>Some of the calculation methods calculate by "asymptotically" increasing percentage
    /// value. Those methods calculate less precise value but are used when a progress value can't be
    /// reported based on clear definition of "100%". Thereby they usually only report a reasonable
    /// estimation of progress.</para>
    /// 
    /// <para>Further reading on a common utilization: </para><para>ProgressCalculator is widely used throughout OCABs as a
    ///              tool used by OCAB authors to ease.
    ///              their progress reporting implementation. Progress calculator is for sure one of the most used parts. More readings in
    ///              the Omneo framework Components document.</para>
    /// 
    /// <para>Example.</para>
    /// 
    /// <para>Example code snippet for calculating progress percentage using "asymptotic" calculation approach:</para>
    /// 
    /// <code>
    ///        // Start by calculating much of the subTask represents. In below
    ///        // example, the sub task is assumed to represent 50% of the overall progress.
    ///        // Asymptotic is used as total number of clusters is not estimated / known
    ///        // before hand.
    ///        while ( keepReading == true )
    ///        {
    ///            Cluster actualCluster = theReader.ReadNextDataCluster();
    /// 
    ///            if ( actualCluster is null )
    ///            {
    ///                keepReading = false;
    ///            }
    ///            else
    ///            {
    ///                --- Do something with the read data
    ///                ++clustersDone;
    /// 
    ///                if ( progressUpdater != null )
    ///                {
    ///                    // Calculate progress based on done clusters
    ///                    double progressPercentage =
    ///                        ProgressCalculator.CalculateAsymptoticProgress ( 0.0, 50.0, clustersDone, clustersDone + 1 );
    /// 
    ///                    // Report progress each 10th cluster
    ///                    if ( ( clustersDone % 10 ) == 0 )
    ///                    {
    ///                        progressUpdater.Invoke ( this, new ProgressEventArgs ( ( int ) Math.Floor ( progressPercentage ) ) );
    ///                    }
    ///                }
    ///            }
    ///        }
    /// </code>
    /// </summary>
    public static class ProgressCalculator
    {
        /// <summary>
        /// Smoothing factor for "KIND OF smooth" asymptotic progress calculation.
        /// <para>NOTE: was previously defined by Docs as <em>"r, a parameter that scales the progress value. The larger this number is the sharper the curve. We currently use 5.0"</em>.</para>
        /// </summary>
        private const double SmoothingFactor = 5.0;

        /// <summary>
        /// Calculates the progress in percentages for the given value(s).
        /// <para>By default the calculation is straightforward calculation for an ordinary percentage
        /// value:</para>\n
        /// <para>
        /// <em> result (%) = ( currentValue / endValue ) *100 </em></para>\n
        /// 
        /// </summary>
        /// <param name="currentValue"> Current value for the process progress percentage calculation.</param>
        /// <param name="endValue">Value by which the currentValue is compared to, to get the progress percentage.</param>
        /// <returns>The calculated progress percentage information as a double precision floating point value.</returns>
        /// <exception cref="ArgumentOutOfRangeException"> Thrown when the currentValue is bigger than the
        /// endValue or is less than 0.</exception>
        public static double CalculateProgress(long currentValue, long endValue)
        {
            // The long overloads only widen to double. Values above 2^53 lose precision, but the
            // validation rules stay the same.
            return CalculateProgress((double)currentValue, (double)endValue);
        }

        /// <summary>
        /// Calculates the progress in percentages for the given values.
        /// <para>By default the calculation is straightforward calculation for an ordinary percentage
        /// value:</para>
        /// 
        /// <para><em> result (%) = ( currentValue / endValue ) *100 </em></para>
        /// 
        /// </summary>
        /// <param name="currentValue"> Current value for the process percentage calculation.</param>
        /// <param name="endValue"> Value by which the currentValue is compared to, to get the percentage.</param>
        /// <returns> The calculated progress percentage information as a double precision floating point value.</returns>
        /// <exception cref="ArgumentOutOfRangeException"> Thrown when the currentValue is bigger than the
        /// endValue or is less than 0.</exception>
        public static double CalculateProgress(double currentValue, double endValue)
        {
            // Only currentValue is checked against 0. A negative endValue can pass only if
            // currentValue is also not above it, and that means currentValue was already rejected.
            if (currentValue < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(currentValue), "Parameter currentValue should be larger than or equal to 0");
            }

            if (currentValue > endValue)
            {
                throw new ArgumentOutOfRangeException(nameof(currentValue), "Parameter currentValue should be less than or equal to parameter endValue");
            }

            // Multiplying before dividing keeps 1 of 3 at 33.33... rather than rounding through an
            // intermediate fraction. An endValue of 0 with currentValue 0 gives NaN, not an
            // exception.
            return currentValue * 100 / endValue;
        }

        /// <summary>
        /// Calculates the progress in percentages with between ranges for the given value(s). Calculation
        /// provides exactly same semantics as the method
        /// <para> CalculateProgress(double currentValue, double endValue)</para>\n
        /// but in addition calculates an actual progress value between given start and end range
        /// values.
        /// <para>By default the calculation is straightforward calculation for an ordinary percentage
        /// value:</para>\n
        /// <para>
        /// <em> result (%) = ( currentValue / endValue ) *100 </em></para>\n
        /// 
        /// </summary>
        /// <param name="partStartPercentage">Percentage value for the progress start ( i.e. when progress reporting
        /// is working in range 10% to 25%, a value of 10 should be used as parameter).</param>
        /// <param name="partTotalPercentage">Percentage value for the progress in total from the range start ( i.e. when
        /// progress reporting is working in range 10% to 25 %, a value of 15 should be used as
        /// parameter).</param>
        /// <param name="currentValue">Current value for the process progress percentage calculation.</param>
        /// <param name="endValue">Value by which the currentValue is compared to, to get the progress percentage.</param>
        /// <returns>The calculated progress percentage information as a double precision floating point value.</returns>
        /// <exception cref="ArgumentOutOfRangeException"> Thrown when the parameters start percentage or
        /// total percentage are not between 0.0 and 100.0 or when the currentValue is bigger than the
        /// endValue or is less than 0.</exception>
        /// <exception cref="ArgumentException"> Thrown if the sum of start range and total
        /// progress is bigger than 100 percentage.</exception>
        public static double CalculateProgress(double partStartPercentage, double partTotalPercentage, long currentValue, long endValue)
        {
            return CalculateProgress(partStartPercentage, partTotalPercentage, (double)currentValue, (double)endValue);
        }

        /// <summary>
        /// Calculates the progress in percentages with between ranges for the given value(s). Calculation
        /// provides exactly same semantics as the method
        /// <para> CalculateProgress(double currentValue, double endValue) ,</para>
        /// but in addition calculates an actual progress value between given start and end range
        /// values.
        /// <para>By default the calculation is straightforward calculation for an ordinary percentage
        /// value:</para>
        /// 
        /// <para><em> result (%) = ( currentValue / endValue ) *100 (rounded to 2 decimals) </em></para>
        /// 
        /// </summary>
        /// <param name="partStartPercentage">  Percentage value for the progress start ( i.e. when progress reporting
        /// is working in range 10% to 25%, a value of 10 should be used as parameter).</param>
        /// <param name="partTotalPercentage"> Percentage value for the progress in total from the range start ( i.e. when
        /// progress reporting is working in range 10% to 25 %, a value of 15 should be used as
        /// parameter).</param>
        /// <param name="currentValue"> Current value for the process percentage calculation.</param>
        /// <param name="endValue"> Value by which the currentValue is compared to, to get the percentage.</param>
        /// <returns> The calculated progress percentage information as a double precision floating point value.</returns>
        /// <exception cref="ArgumentOutOfRangeException"> Thrown when the parameters start percentage or
        /// total percentage are not between 0.0 and 100.0 or when the currentValue is bigger than the
        /// endValue or is less than 0.</exception>
        /// <exception cref="ArgumentException"> Thrown if the sum of start range and total
        /// progress is bigger than 100 percentage.</exception>
        public static double CalculateProgress(double partStartPercentage, double partTotalPercentage, double currentValue, double endValue)
        {
            // The raw percentage is validated first, so bad current or end values throw before the
            // range checks run. Example: start 50, total 50, current 1 of 2 gives 50 * 0.5 + 50 =
            // 75.
            return CalculateTotalProgress(CalculateProgress(currentValue, endValue), partStartPercentage, partTotalPercentage);
        }

        /// <summary>
        /// Calculates the asymptotical progress in percentages for the given value(s).
        /// <para>The calculation is based on "could be said" asymptotic behavior.</para>
        /// 
        /// </summary>
        /// <param name="currentValue">Current value for the process asymptotic percentage calculation.</param>
        /// <param name="endValue">Asymptotic value by which the currentValue is compared to, to get the percentage.</param>
        /// <returns>The calculated asymptotic percentage information as a double precision floating point value.</returns>
        /// <exception cref="ArgumentOutOfRangeException"> Thrown when the currentValue is bigger than the
        /// endValue or is less than 0.</exception>
        public static double CalculateAsymptoticProgress(long currentValue, long endValue)
        {
            // Same widening to double as the plain overload; the rules are those of the double
            // version.
            return CalculateAsymptoticProgress((double)currentValue, (double)endValue);
        }

        /// <summary>
        /// Calculates the asymptotical progress in percentages for the given value(s).
        /// <para>The calculation is based on "could be said" asymptotic behavior.</para>
        /// 
        /// <para>Calculation is as follows:.</para>
        /// 
        /// <ul>
        /// <li>If the currentValue and endValue are equal, progress is 100 percent.</li>
        /// 
        /// <li>If the endValue is not known beforehand, use <see cref="SmoothingFactor" /> to calculate the percentages ("Description in below 'Long Description' section"). Return that.</li>
        /// </ul>
        /// 
        /// <para>Long description about the "asymptotic progress" and calculation. It might not 100%
        /// align with the code scripted above, but here it is nontheless;</para>
        /// 
        /// <code>
        ///      Asymptotic progress is outcome of the actual progress of a process, when the process
        ///      end value is not known at the time of the process start. Meaning there is no excatly
        ///      defined value against which the currentValue of process progress is compared.
        ///      
        ///      Example case is "data read operation" for a data source where size of the data is not
        ///      known. Example would be communication channel (like a socket), where real-time
        ///      analysis of the available raw data from the system shows that data will be made
        ///      restart. In this case the recommended approach is to report
        ///      "restart is expected" as long as the read operation continues. Purpose is to show
        ///      the user(s) that data read operation is progressing. Another good option is to
        ///      show a simple progress bar with no values like 0% or 10%, instead just indicate that
        ///      work is being done.
        ///      
        ///      Providing a common method to calculate such a progress make it a common protocol for
        ///      the feedback information reporting of the progress. Therefore we recommend using this
        ///      method for reporting the asymptoticaly computed progressS.
        ///      
        ///      The undelying principle of asymptotic progress is as follows;
        ///      
        ///      Current progress value approaches the 100 percent when the process is getting closer
        ///      to the end position.
        ///      
        ///      Progress should never report 100 percentage before process end is actually reached.
        ///      
        ///      Example case:
        ///      
        ///       1. Media file data transfer is 50% completed, read and written
        ///        - Reported progress is for example 60%, as the system doesn't exactly know when
        ///          transfer process actually ends
        ///      
        ///      2. Media file data transfer is 99.99% completed, read and written
        ///        - Reported progress is for example 99.70%, as the system doesn't exactly know when
        ///          transfer process actually ends
        ///      
        ///      3. Media file data transfer is 100% completed and writing is finished for all of the data
        ///       - Reported progress is 100.00% as the readng/writing process is actually completed.
        /// </code>
        /// 
        /// <para>Further reading on a common utilization: </para><para>ProgressCalculator is widely used throughout OCABs as a
        ///              tool used by OCAB authors to ease.
        ///              their progress reporting implementation. Progress calculator is for sure one of the most used parts. More readings in
        ///              the Omneo framework Components document.</para>
        /// 
        /// <para>Example code snippet for calculating progress percentage using "asymptotic" calculation approach:</para>
        /// 
        /// <code>
        ///            // Start by calculating much of the subTask represents. In below
        ///            // example, the sub task is assumed to represent 50% of the overall progress.
        ///            // Asymptotic is used as total number of clusters is not estimated / known
        ///            // before hand.
        ///            while ( keepReading == true )
        ///            {
        ///                Cluster actualCluster = theReader.ReadNextDataCluster();
        ///
        ///                if ( actualCluster is null )
        ///                {
        ///                    keepReading = false;
        ///                }
        ///                else
        ///                {
        ///                    // Do something with the read data
        ///                    ++clustersDone;
        ///
        ///                    if ( progressUpdater != null )
        ///                    {
        ///                        // Calculate progress based on done clusters
        ///                        double progressPercentage =
        ///                            ProgressCalculator.CalculateAsymptoticProgress ( 0.0, 50.0, clustersDone, clustersDone + 1 );
        ///
        ///                        // Report progress each 10th cluster
        ///                        if ( ( clustersDone % 10 ) == 0 )
        ///                        {
        ///                            progressUpdater.Invoke ( this, new ProgressEventArgs ( ( int ) Math.Floor ( progressPercentage ) ) );
        ///                        }
        ///                    }
        ///                }
        ///            }
        /// </code>
        /// 
        /// </summary>
        /// <param name="currentValue">Current value for the process asymptotic percentage calculation.</param>
        /// <param name="endValue">Asymptotic value by which the currentValue is compared to, to get the percentage.</param>
        /// <returns>The calculated asymptotic percentage information as a <c>double</c> precision floating point value.</returns>
        /// <exception cref="ArgumentOutOfRangeException">Thrown when the <c>currentValue</c> is bigger than the <c>endValue</c> or is less than 0.</exception>
        public static double CalculateAsymptoticProgress(double currentValue, double endValue)
        {
            // The checks match CalculateProgress, so a caller can switch between the linear and
            // asymptotic forms without new error handling.
            if (currentValue < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(currentValue), "Parameter currentValue should be larger than or equal to 0");
            }

            if (currentValue > endValue)
            {
                throw new ArgumentOutOfRangeException(nameof(currentValue), "Parameter currentValue should be less than or equal to parameter endValue");
            }

            // Only currentValue == endValue keeps this 100, so reaching the end is the only way to
            // report completion.
            double asymptoticPercentageToReport = 100;

            //NOTE: Also as 'currentValue' is initialized to 0, calling 'CalculateAsymptoticProgress' will not report 100 percent.
            if (currentValue < endValue)
            {
                // Get the smoothing factor to scale the potential progress amount
                double smothingFactor = SmoothingFactor / endValue;

                // Result is 1 - e^(-5 * current / end), which stays below 1 for current < end.
                // Example: current 1, end 2 gives 1 - e^-2.5, about 91.8%. With end = current + 1,
                // as in the sample above, current 10 gives about 98.9%.
                double asymptoticProgressAmount = 1 - Math.Exp(-smothingFactor * currentValue);

                // Scales the 0..1 fraction to 0..100 so that it can feed CalculateTotalProgress
                // like a linear percentage.
                asymptoticPercentageToReport = 100 * asymptoticProgressAmount;
            }

            // An endValue of 0 only reaches here with currentValue 0, so the result is 100 and no
            // division happens.
            return asymptoticPercentageToReport;
        }

        /// <summary>
        /// Calculates the progress in percentages for the given values. Calculation is defined to be
        /// "asymptotic" meaning progress value is scaled to be "soon-100%" when the task is almost
        /// complete, but "soon" doesn't mean it will refer to 100% progress before the progress
        /// process has actually reached it's end. Calculation provides exactly same semantics as the
        /// method
        /// <para> CalculateAsymptoticProgress(double currentValue, double endValue) ,</para>
        /// but in addition calculates an actual asymptotic progress value between given start and end
        /// range values.
        /// </summary>
        /// <param name="partStartPercentage"> Percentage value for the progress start ( i.e. when progress
        /// reporting is working in range 10% to 25%, a value of 10 should be used as parameter)).</param>
        /// <param name="partTotalPercentage">Percentage value for the progress in total from the range start ( i.e. when
        /// progress reporting is working in range 10% to 25 %, a value of 15 should be used as
        /// parameter)).</param>
        /// <param name="currentValue">Current value for the process asymptotic percentage calculation.</param>
        /// <param name="endValue">Asymptotic value by which the currentValue is compared to, to get the percentage.</param>
        /// <returns>The calculated asymptotic percentage information as a double precision floating point value.</returns>
        /// <exception cref="ArgumentOutOfRangeException"> Thrown when the parameters start percentage or
        /// total percentage are not between 0.0 and 100.0 or when the currentValue is bigger than the
        /// endValue or is less than 0.</exception>
        /// <exception cref="ArgumentException"> Thrown if the sum of start range and total
        /// progress is bigger than 100 percentage.</exception>
        public static double CalculateAsymptoticProgress(double partStartPercentage, double partTotalPercentage, long currentValue, long endValue)
        {
            // Widening to double only; the validation and mapping are those of the double
            // overload.
            return CalculateAsymptoticProgress(partStartPercentage, partTotalPercentage, (double)currentValue, (double)endValue);
        }

        /// <summary>
        /// Calculates the progress in percentages for the given values. Calculation is defined to be
        /// "asymptotic" meaning progress value is scaled to be "soon-100%" when the task is almost
        /// complete, but "soon" doesn't mean it will refer to 100% progress before the progress
        /// process has actually reached it's end. Calculation provides exactly same semantics as the
        /// method
        /// <para> CalculateAsymptoticProgress(double currentValue, double endValue) ,</para>
        /// 
        /// but in addition calculates an actual asymptotic progress value between given start and end
        /// range values.
        /// </summary>
        /// <param name="partStartPercentage"> Percentage value for the progress start ( i.e. when progress
        /// reporting is working in range 10% to 25%, a value of 10 should be used as parameter)).</param>
        /// <param name="partTotalPercentage"> Percentage value for the progress in total from the range start ( i.e. when
        /// progress reporting is working in range 10% to 25 %, a value of 15 should be used as
        /// parameter)). </param>
        /// <param name="currentValue">  Current value for the process asymptotic percentage calculation.</param>
        /// <param name="endValue"> Asymptotic value by which the currentValue is compared to, to get the percentage.</param>
        /// <returns> The calculated asymptotic percentage information as a double precision floating point value.</returns>
        /// <exception cref="ArgumentOutOfRangeException"> Thrown when the parameters start percentage or
        /// total percentage are not between 0.0 and 100.0 or when the currentValue is bigger than the
        /// endValue or is less than 0.</exception>
        /// <exception cref="ArgumentException"> Thrown if the sum of start range and total
        /// progress is bigger than 100 percentage.</exception>
        public static double CalculateAsymptoticProgress(double partStartPercentage, double partTotalPercentage, double currentValue, double endValue)
        {
            // The asymptotic value is computed and validated before the range checks, and then
            // mapped into the sub-range the same way the linear form is.
            return CalculateTotalProgress(CalculateAsymptoticProgress(currentValue, endValue), partStartPercentage, partTotalPercentage);
        }

        /// <summary>
        /// Convert a percentage between limits to the total progress percentage.
        /// </summary>
        /// <param name="partPercentage">Percentage. Limits 0 and 100 are included.</param>
        /// <param name="partStartPercentage">Percentage to start from. Limits 0 and 100 are included.</param>
        /// <param name="partTotalPercentage">Percentage of the total progress this step total percentage reports. Limits 0 and 100 are included.</param>
        /// <returns>Calculated progress</returns>
        [SuppressMessage("Globalization", "CA1303:Do not pass literals as localized parameters", Justification = "Literals are not localized")]
        [SuppressMessage("Usage", "CA2201:Do not raise reserved exception types", Justification = "<Pending>")]
        private static double CalculateTotalProgress(double partPercentage, double partStartPercentage, double partTotalPercentage)
        {
            // All three range checks run on every call, even when partPercentage is already out of
            // range. That input cannot arrive through the public overloads.
            if (partStartPercentage < 0 || partStartPercentage > 100)
            {
                throw new ArgumentOutOfRangeException(nameof(partStartPercentage), "Parameter partStartPercentage should be a between (and including) 0 and 100");
            }

            if (partTotalPercentage < 0 || partTotalPercentage > 100)
            {
                throw new ArgumentOutOfRangeException(nameof(partTotalPercentage), "Parameter partTotalPercentage should be a between (and including) 0 and 100");
            }

            // Start 60 with total 50 would let a finished sub-task report 110%, so the pair is
            // rejected even though each value is valid alone.
            if (partStartPercentage + partTotalPercentage > 100)
            {
                throw new ArgumentException("The sum of parameters partStartPercentage and partTotalPercentage should be less than or equal to 100");
            }

            // Maps 0..100 onto start..start+total. Example: 40% with start 10 and total 15 gives
            // 40 * 0.15 + 10 = 16.
            return (partPercentage * (partTotalPercentage / 100)) + partStartPercentage;
        }
    }
}
