// Wave: the old picture (s1) ripples in waves that run down the frame and grow with Progress
// (c0.x), while the new picture (s0) comes in over it.
ps_2_0
def c2, 0.5, 6.283185, -3.141593, 0
def c3, 3, 2, 0.04, 0
def c4, -1.5500992e-006, -2.1701389e-005, 0.0026041667, 0.00026041668
def c5, -0.020833334, -0.12500000, 1.0, 0.50000000
dcl t0.xy
dcl_2d s0
dcl_2d s1
mul r0.x, c0.x, c3.y
mad r0.x, t0.y, c3.x, r0.x     // phase in turns: three waves down the frame
add r0.x, r0.x, c2.x
frc r0.x, r0.x
mad r0.x, r0.x, c2.y, c2.z     // the phase within -pi to pi
sincos r1.xy, r0.x, c4, c5
mul r2.x, c0.x, c3.z           // the waves' height
mul r2.y, r2.x, c2.x
mad r3.x, r1.y, r2.x, t0.x
mad r3.y, r1.x, r2.y, t0.y
texld r4, r3, s1
texld r5, t0, s0
lrp r6, c0.x, r5, r4
mov oC0, r6
